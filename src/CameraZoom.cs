using UnityEngine;

public class CameraZoom : MonoBehaviour
{
    public Transform rayCastOrigin;
    public Camera cam;
    public float startSize;
    public float maxSize;
    public float cutOffHeight;
    public float zoomFactor;
    public float dampening;
    // Start is called before the first frame update
    void Start()
    {
        rayCastOrigin = GameObject.Find("RaycastOrigin").transform;
    }

    // Update is called once per frame
    void Update()
    {
        // Casts straight down; with no collider below there is no transform, and the view stays.
        RaycastHit2D hit2D = Physics2D.Raycast(rayCastOrigin.position, -Vector2.up);
        if(hit2D.transform != null && hit2D.transform.tag == "Ground")
        {
            float dist = Vector2.Distance(hit2D.point, rayCastOrigin.position);

            if (dist > cutOffHeight)
            {
                // Size grows with height above ground. Example: zoomFactor 1, dist 3 gives 6,
                // clamped to [startSize, maxSize].
                float newCamSize = zoomFactor * (dist / 0.5f);
                newCamSize = Mathf.Clamp(newCamSize, startSize, maxSize);
                cam.orthographicSize = Mathf.Lerp(cam.orthographicSize, newCamSize, Time.deltaTime * dampening);
                return;
            }
            // Below the cutoff the view shrinks back four times faster than it widens.
            cam.orthographicSize = Mathf.Lerp(cam.orthographicSize, startSize, Time.deltaTime * dampening * 4f);
            
        }
    }
}
