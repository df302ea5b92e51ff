using UnityEngine;

/// <summary>
/// Empty component. Attaching it adds nothing but its presence on the object.
/// </summary>
public class EventClick : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
