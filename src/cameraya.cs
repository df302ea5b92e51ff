/*
 * Turns the assigned camera toward whatever target setTarget last gave it, easing a little more
 * each frame. Calling setTarget resets the blend factor, so each new turn starts slowly.
 */
using UnityEngine;

public class cameraya : MonoBehaviour
{
    [SerializeField]
    private Vector3 basepos;
    [SerializeField]
    private Vector3 baserot;
    [SerializeField]
    public Transform camera;
    private Transform target;
    public Transform from, to;
    [SerializeField]
    private float speed = 5f;
    private float timeCount;
    // Start is called before the first frame update
    void Start()
    {
        basepos = this.transform.position;
        baserot.x = this.transform.rotation.x;
        baserot.y = this.transform.rotation.y;
        baserot.z = this.transform.rotation.z;
        timeCount = 0f;

    }

    // Update is called once per frame
    void Update()
    {
        if (target != null)
        {
            // Each frame blends from the camera's current rotation, not a fixed start, so the turn
            // keeps easing in.
            camera.transform.rotation = Quaternion.Slerp(camera.rotation, Quaternion.LookRotation(target.position - camera.position), timeCount);
            // The blend factor grows by 0.01 per second, so after 10 seconds it is 0.1; Slerp
            // clamps it at 1.
            timeCount = timeCount + Time.deltaTime*0.01f;
            Debug.Log(timeCount);
        }
    }

    public void setTarget(Transform _target)
    {
        target = _target;
        // Restarting at zero makes the camera begin turning toward the new target gently.
        timeCount = 0.0f;
    }
}
