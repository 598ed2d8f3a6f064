/*
 * Two-state button image: State starts from startingState, or false when the global audio volume
 * is zero, and each click flips it and shows the matching sprite name on the button. It changes
 * only the sprite name, never the volume.
 */
using UnityEngine;

public class ToggleImage : MonoBehaviour
{
    public bool State { get; private set; }

    public string trueSpriteName;
    public string falseSpriteName;

    public UIButton button;

    public bool startingState = true;

    void Start()
    {
        State = startingState;

        if (AudioListener.volume == 0)
            State = false;
     
        if (State)
            button.normalSprite = trueSpriteName;
        else		
            button.normalSprite = falseSpriteName;
    }

    public void OnClick()
    {
        State = !State;

        if (State)
            button.normalSprite = trueSpriteName;
        else
            button.normalSprite = falseSpriteName;
    }
}
