/*
 * Each click on this object flips its material between red and white and points the camera at it,
 * while the object rises 0.01 units every frame.
 */
using UnityEngine;

public class ColorChanger : MonoBehaviour
{
    
    public cameraya Camera;
    public Material red;
    public Material white;
    void Start()
    {

    }
    public bool redB = false;
    public void OnMouseDown() {
        redB = !redB;
        if(redB == true) {
            GetComponent<Renderer>().material = red;
        } else {
            GetComponent<Renderer>().material = white;
        }
        Camera.setTarget(transform);
    }
    // Update is called once per frame
    void Update()
    {
        // The step is per frame and not scaled by Time.deltaTime, so the rising speed depends on
        // the frame rate.
        transform.position += Vector3.up * 0.01f;
    }
}
