/*
 * Runs the restart button. After the game ends, it waits 150 frames and then moves the button on
 * screen once. A click on the Reiniciar layer in Gameplay saves the high score and opens the
 * game-over scene; in any other scene it starts Gameplay.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Reiniciar : MonoBehaviour {
    int Vezes;
    public bool Over;
    int timer;
    // Use this for initialization
    void Start () {
        PlayerPrefs.SetString("Over", "n");
        Vezes = 0;
        timer = 150;
    }
	
	// Update is called once per frame
	void Update () {
        // Vezes limits this to one reveal, so the button does not come back after a revive. The
        // public Over field must stay false for the reveal to happen.
        if(PlayerPrefs.GetString("Over")=="s" && Over==false && Vezes==0)
        {
            if(timer>=0)
            {
                timer--;
            }
            else
            {
                transform.position = new Vector3(0, -3, -4);
                Vezes++;
            }
        }
        if (Input.GetMouseButtonDown(0))
        {
            Vector3 clickPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            RaycastHit2D hit = Physics2D.Raycast((Vector2)clickPosition, Vector2.zero, Mathf.Infinity, 1 << LayerMask.NameToLayer("Reiniciar"));

            if (hit.collider != null)
            {
                if (SceneManager.GetActiveScene().name == "Gameplay")
                {
                    if (PlayerPrefs.GetInt("Score") > PlayerPrefs.GetInt("HighScore"))
                    {
                        PlayerPrefs.SetInt("HighScore", PlayerPrefs.GetInt("Score"));
                    }
                    PlayerPrefs.Save();
                    SceneManager.LoadScene("GameOver");
                }
                else
                {
                    SceneManager.LoadScene("Gameplay");
                }
            }
        }
    }
}
