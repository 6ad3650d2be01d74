using UnityEngine;

public class SideFollowCamera : MonoBehaviour
{
    public Transform target;
    Vector3 offset;
    // Start is called before the first frame update
    void Start()
    {
        target = GameObject.Find("Car").transform;
        // The offset from the scene layout is kept, so the camera tracks the car without rotating.
        offset = transform.position - target.position;
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = target.position + offset;
    }
}
