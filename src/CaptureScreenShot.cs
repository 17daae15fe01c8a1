/*
 * Writes a numbered JPEG screenshot into the data folder's Screen subfolder on every frame that C
 * is held.
 */
using UnityEngine;

public class CaptureScreenShot : MonoBehaviour
{
    /// <summary>
    /// Numbers the output files and rises by one for each capture, so each frame gets its own file.
    /// </summary>
    int i = 0;
    void Update()
    {
        if (Input.GetKey(KeyCode.C))
        {
            ScreenCapture.CaptureScreenshot(Application.dataPath + "/Screen" + "/Demo" + i + ".jpeg");
            i++;
        }
    }

}
