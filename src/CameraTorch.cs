/*
 * Turns the Android camera's flash into a torch through the Java bridge. TorchOn opens the camera
 * and keeps the camera and parameters objects, which TorchOff then reuses, so TorchOff needs an
 * earlier TorchOn. Awake publishes the instance in a static field.
 */
using UnityEngine;

/// <summary>
/// Switches the phone's camera flash on as a torch, through Unity's Android bridge.
/// </summary>
public class CameraTorch : MonoBehaviour
{
    public static CameraTorch Instance;

    AndroidJavaObject camera;
    AndroidJavaObject parameters;

    void Awake()
    {
        Instance = this;
    }

    public void TorchOn()
    {
        camera = new AndroidJavaClass("android.hardware.Camera").CallStatic<AndroidJavaObject>("open");
        parameters = camera.Call<AndroidJavaObject>("getParameters");
        parameters.Call("setFlashMode", "torch");
        camera.Call("setParameters", parameters);
        camera.Call("startPreview");
    }

    public void TorchOff()
    {
        parameters.Call("setFlashMode", "off");
        camera.Call("setParameters", parameters);
        camera.Call("stopPreview");
        camera.Call("release");
    }
}
