// Stand-in for the NGUI widgets the scripts use: plain components holding what they show.
using UnityEngine;

public class UITexture : MonoBehaviour
{
    public Rect uvRect = new Rect(0, 0, 1, 1);
    public Texture mainTexture;
}

public class UI2DSprite : MonoBehaviour
{
    public Sprite sprite2D;
}

public class UIButton : MonoBehaviour
{
    public string normalSprite;
}

public static class RealTime
{
    /// <summary>
    /// The frame's unscaled seconds, whatever Time.timeScale is.
    /// </summary>
    public static float deltaTime { get { return Time.unscaledDeltaTime; } }
}
