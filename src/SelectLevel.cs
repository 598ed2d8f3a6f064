using UnityEngine;

/// <summary>
/// The menu: the player picks an item and a background, then plays.
/// </summary>
public class SelectLevel : MonoBehaviour
{
    public static SelectLevel Instance;

    public GameObject menuPanel;
    // Its children are the item previews, one for each of Main.levels, in the same order.
    public LevelItem items;
    // One child for each of Main.bgTextures.
    public LevelItem backgrounds;

    void Awake()
    {
        Instance = this;
        items.Init();
        backgrounds.Init();
    }

    public void ItemLeft()
    {
        items.SwitchLeft();
    }

    public void ItemRight()
    {
        items.SwitchRight();
    }

    public void BackgroundLeft()
    {
        backgrounds.SwitchLeft();
    }

    public void BackgroundRight()
    {
        backgrounds.SwitchRight();
    }

    public void Play()
    {
        menuPanel.SetActive(false);
        Main.Instance.LoadLevel(new int[] { items.childrenIndex, backgrounds.childrenIndex });
    }

    public void ShowMenuSelect()
    {
        menuPanel.SetActive(true);
    }
}
