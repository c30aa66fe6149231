/*
 * Destroys this coin when it enters a trigger with an object tagged "wall" or "Player", logging
 * which one; no score is kept here.
 */
using UnityEngine;

public class Coin : MonoBehaviour
{
    public GameObject trash;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "wall")
        {
            Destroy(gameObject);
            Debug.Log("HIT");
        }
        else if(collision.tag == "Player")
        {
            Debug.Log("GOT");
            Destroy(gameObject);
        }
    }
}
