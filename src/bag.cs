using UnityEngine;

/// <summary>
/// Destroys itself when an object tagged "Player" enters its trigger; the score is added by
/// ScoreCounter.
/// </summary>
public class bag : MonoBehaviour
{
    public GameObject moneyBag;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            Destroy(gameObject);
            Debug.Log("bag");
            

        }
    }
}
