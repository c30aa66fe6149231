using UnityEngine;

public class Obstacle : MonoBehaviour
{
    public GameObject obstacle;
    public GameObject player2;
    public GameObject END;
    // Start is called before the first frame update
    void Start()
    {
        // Finds the first object tagged "Obstacle", which need not be this one.
        obstacle = GameObject.FindGameObjectWithTag("Obstacle");
        player2 = GameObject.FindGameObjectWithTag("Player");
        END = GameObject.FindGameObjectWithTag("END");
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "wall")
        {
            Debug.Log("HIT");
            Destroy(gameObject);
        }
        else if (collision.tag == "Player")
        {
            // Destroys this obstacle and hides "END", which makes NewGame show the restart screen.
            Destroy(gameObject);
            END.SetActive(false);
        }
    }
}
