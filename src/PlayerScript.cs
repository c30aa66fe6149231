/*
 * Drives the player with a fixed horizontal velocity of directionX and a vertical speed from the
 * Vertical axis, adds one to playerSpeed for each bonus touched, and shows the win screen on
 * reaching the bunny, using fields inherited from NewGame.
 */
using UnityEngine;

public class PlayerScript : NewGame
{
    public float playerSpeed;
    public float directionX;
    public GameObject bunny;
    public GameObject dog;

    Rigidbody2D rb;
    Vector2 playerDirection;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        bunny = GameObject.FindGameObjectWithTag("bunny");
    }

    // Update is called once per frame
    void Update()
    {
        if(newGameFlag == 1)
        {
            hideDog.SetActive(false);
        }
        else if (newGameFlag == 0)
        {
            hideDog.SetActive(true);
        }
            
        float directionY = Input.GetAxisRaw("Vertical");
        // Normalizing with directionX included shrinks the vertical part: directionX 1 and full
        // input give y of about 0.707, not 1.
        playerDirection = new Vector2(directionX, directionY).normalized;
    }

    private void FixedUpdate()
    {
        rb.velocity = new Vector2(directionX, playerDirection.y * playerSpeed);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "bonus")
        {
            playerSpeed += 1;
            Debug.Log("speed++");
        }
        else if(collision.tag == "bunny")
        {
            winGame.SetActive(true);
            bunny.SetActive(false);
            dog.SetActive(false);
        }
    }
}
