/*
 * Removes this bonus object when it enters a trigger with the player or a wall, logging
 * "playerbonus" or "miss"; no speed change happens here.
 */
using UnityEngine;

public class bonusDestroy : MonoBehaviour
{
    public GameObject bonus;
    // Start is called before the first frame update
    void Start()
    {

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            Destroy(gameObject);
            Debug.Log("playerbonus");
        }
        else if (collision.tag == "wall")
        {
            Destroy(gameObject);
            Debug.Log("miss");
        }
    }
}
