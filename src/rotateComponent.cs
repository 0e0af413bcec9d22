using UnityEngine;

public class rotateComponent : MonoBehaviour {

    public float xx;
    public float yy;
    public float zz;
    public float speed;

    void Start()
    {
        // Degrees per second; Update scales them by each frame's deltaTime.
        xx = xx * speed;
        yy = yy * speed;
        zz = zz * speed;

    }

    // Update is called once per frame
    void Update () {
        transform.Rotate(xx * Time.deltaTime, yy * Time.deltaTime, zz * Time.deltaTime);
    }
}
