using UnityEngine;

public class rotateComponent : MonoBehaviour {

    public float xx;
    public float yy;
    public float zz;
    public float speed;

    void Start()
    {
        // Scaled by the first frame's deltaTime only, so the per-frame rotation is fixed
        // afterwards and depends on frame rate.
        xx = xx * speed * Time.deltaTime;
        yy = yy * speed * Time.deltaTime;
        zz = zz * speed * Time.deltaTime;

    }

    // Update is called once per frame
    void Update () {
        transform.Rotate(xx,yy,zz);
    }
}
