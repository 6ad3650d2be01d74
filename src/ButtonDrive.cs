using UnityEngine;

public class ButtonDrive : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Unity calls this on click only when this object has a collider.
    /// </summary>
    public void OnMouseDown() {
        print("hell0");
    }
}
