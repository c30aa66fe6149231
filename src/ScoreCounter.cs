/*
 * Adds to coinCount on trigger contact, 2 for an object tagged "coin" and 100 for one tagged
 * "bag", and writes the total into coinText every frame with a leading dollar sign.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ScoreCounter : MonoBehaviour
{
    public GameObject coinTrigger;
    public GameObject bag;
    public Text coinText;
    public Text coinTextCopy;
    public int coinCount;
    // Start is called before the first frame update
    void Start()
    {
        coinTrigger = GameObject.FindGameObjectWithTag("coin");
        bag = GameObject.FindGameObjectWithTag("bag");
    }

    // Update is called once per frame
    void Update()
    {
        // One coin and one bag give 102, shown as "$102".
        coinText.text = "$" + coinCount;
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "coin")
        {
            Debug.Log("coin");
            coinCount += 2;
        }
        else if (collision.tag == "bag")
        {
            Debug.Log("bag");
            coinCount += 100;
        }
    }


}
