/*
 * Runs the start and restart screens: play stays frozen until FirstPlay restores the time scale,
 * and once play has begun and no active object tagged "END" remains, the restart screen shows and
 * the dog is hidden.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NewGame : MonoBehaviour
{
    public GameObject newGame;
    public GameObject winGame;
    public GameObject firstGame;
    public GameObject hideDog;

    public int newGameFlag = 0;
    // Start is called before the first frame update
    void Start()
    {
        Time.timeScale = 0f;
        Screen.SetResolution(1920, 1080, false);
    }

    // Update is called once per frame
    void Update()
    {
        // FindGameObjectWithTag skips inactive objects, so Obstacle deactivating END makes this
        // check pass.
        if (newGameFlag == 1 && GameObject.FindGameObjectWithTag("END") == null)
        {
            newGame.SetActive(true);
            hideDog.SetActive(false);
            
        }
    }

    public void RestartGame()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        newGameFlag -= 1;
    }

    public void FirstPlay()
    {
        newGame.SetActive(false);
        firstGame.SetActive(false);
        Time.timeScale = 1f;
        newGameFlag += 1;
    }


}
