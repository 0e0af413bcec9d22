/*
 * Writes a smoothed frame time in milliseconds and the matching frame rate to the Fpstxtt Text
 * every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class FPSDisplay : MonoBehaviour
{
    private float deltaTime = 0.0f;
    private float msec;
    private float fps;

    // Update is called once per frame
    void Update()
    {
        // Moves a tenth of the way toward each new frame time, which damps single-frame spikes.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
        msec = deltaTime * 1000.0f;
        fps = 1.0f / deltaTime;
        Fpstxtt.text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
    }

    public Text Fpstxtt;
}
