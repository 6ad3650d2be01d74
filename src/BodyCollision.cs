/*
 * Plays this object's AudioSource when it touches something tagged "Ground", and mutes it from the
 * start when the GameController's muted flag is set.
 */
using UnityEngine;

public class BodyCollision : MonoBehaviour
{
    AudioSource audio;
    GameController gameControl;
    // Start is called before the first frame update
    void Start()
    {
        gameControl = GameObject.Find("GameController").GetComponent<GameController>();
        audio = GetComponent<AudioSource>();
        if (gameControl.muted) {
            audio.mute = true;
        } else {
            audio.mute = false;
        }
    }

    void OnCollisionEnter2D(Collision2D collision) {
        if (collision.transform.tag == "Ground") {
            // Skipping while a clip is still playing keeps repeated ground contacts from
            // restarting the sound.
            if (!audio.isPlaying) {
                audio.Play();
            }
        }
    }
}
