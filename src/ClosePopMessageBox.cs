/*
 * Lets a message box remove its own game object when closed.
 */
using UnityEngine;

public class ClosePopMessageBox : MonoBehaviour
{

    public void closeMessageBox()
    {
        Destroy(this.gameObject);
    }
}
