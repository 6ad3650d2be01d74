using UnityEngine;

public class PickUps : MonoBehaviour
{
    private GameController game;
    // Start is called before the first frame update
    void Start()
    {
        game = GameObject.Find("GameController").GetComponent<GameController>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.transform.tag == "Coin"){
            if (!game.muted)
            {
                collision.gameObject.GetComponent<AudioSource>().Play();
            }

            // addCoins saves the file on every coin.
            game.addCoins(collision.GetComponent<Coin>().coinValue);
            // The sprite is hidden and the collider switched off, so the coin pays only once.
            collision.GetComponent<SpriteRenderer>().enabled = false;
            collision.enabled = false;
        }
    }
}
