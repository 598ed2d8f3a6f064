/*
 * Singleton that routes UI actions to the active level's Item and tracks the camera torch.
 * LoadLevel activates a level object, takes its Item and gives it a background, and the action
 * methods then forward to that Item, so LoadLevel must run before them. Action3 toggles the torch
 * and the item's sprite together, keeping the two in step. CloseLevel turns the torch off, hides
 * the level, shows the level menu and then resets the item.
 */
using UnityEngine;

public class Main : MonoBehaviour
{
    public static Main Instance;

    public GameObject[] levels;
    public Texture2D[] bgTextures;

    public int levelIndex;
    public int bgIndex;

    public Item currentItemScript;
    public GameObject activeLevel;

    CameraTorch torchScript;
    bool torchActive;
	
    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        torchScript = CameraTorch.Instance;
    }

    void Update()
    {

    }

    //Action1
    public void Action1()
    {
        currentItemScript.PlayAction1();
    }

    //Action2
    public void Action2()
    {
        currentItemScript.PlayAction2();
    }

    //Action3
    public void Action3()
    {
        if (!torchActive)
        {
            torchScript.TorchOn();
            torchActive = true;
        }
        else
        {
            torchScript.TorchOff();
            torchActive = false;
        }

        currentItemScript.PlayAction3();
    }

    public void LoadLevel(int[] menuArgs)
    {
        levelIndex = menuArgs[0];
        bgIndex = menuArgs[1];

        Time.timeScale = 1;

        activeLevel = levels[levelIndex];
        activeLevel.SetActive(true);

        currentItemScript = activeLevel.GetComponent<Item>();
        currentItemScript.SetGroundTexture(bgTextures[bgIndex]);
    }

    public void CloseLevel()
    {
        if (torchActive)
        {
            torchScript.TorchOff();
            torchActive = false;
        }

        activeLevel.SetActive(false);
        SelectLevel.Instance.ShowMenuSelect();
        currentItemScript.ResetLevel();

    }
}
