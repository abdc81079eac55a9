/*
 * Offers one extra life through a Unity Ads rewarded video once the game ends. While Over is "s"
 * and the offer is unused, the button and a tap hint move on screen, and a click on the UI layer
 * plays the video. A finished video sets Segunda and clears Over to resume play. A skip, a failure
 * or a second game over saves the high score and loads the game-over scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
public class VidaExtra : MonoBehaviour {
    bool JaUsou;
    public GameObject Reiniciar;
    public GameObject tap;
    float Timer;
    int Diminuir; int Aumentar;
    // Use this for initialization
    void Start () {
        // Segunda is reset for each run; other scripts read "s" to move Jack back to his start and
        // to restore a life icon.
        PlayerPrefs.SetString("Segunda", "n");
        JaUsou = false;
        Advertisement.Initialize("YOUR_GAME_ID");
        Timer = 0;
        Diminuir = 10; Aumentar = -10;
    }
	
	// Update is called once per frame
	void Update () {
        // Pulses the button: ten frames shrinking by 0.03 per axis, then ten frames growing by
        // 0.03. When Aumentar reaches 0, both counters reset, so the scale returns to its start
        // every 20 frames.
        if(Diminuir>0)
        {
            transform.localScale -= new Vector3(0.03f, 0.03f,0f);
            Diminuir--;
        }
        else
        {
            transform.localScale += new Vector3(0.03f, 0.03f, 0f);
            Aumentar++;
        }
        if(Aumentar==0)
        {
            Diminuir = 10;
            Aumentar = -10;
        }
            if (PlayerPrefs.GetString("Over") == "s" && JaUsou == false)
        {
            transform.position = new Vector3(0, 0, -4);
            tap.transform.position = new Vector3(0, 1.6f, -5);
            Vector3 clickPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            RaycastHit2D hit = Physics2D.Raycast((Vector2)clickPosition, Vector2.zero, Mathf.Infinity, 1 << LayerMask.NameToLayer("UI"));

            // The ray is cast on every frame of this state, but it only acts on a click that lands
            // on a UI-layer collider.
            if (Input.GetMouseButtonDown(0) && hit.collider != null)
            {
                Handheld.Vibrate();
                ShowRewardedVideo();
            }
        }
        else if(PlayerPrefs.GetString("Over") == "s" && JaUsou == true)
        {
            // Reiniciar reveals its button only once, so after the extra life is used this
            // one-second wait is what saves the high score and ends the run.
            Timer += Time.deltaTime;
            if(Timer > 1)
            {
                Timer = 0;
                if (PlayerPrefs.GetInt("Score") > PlayerPrefs.GetInt("HighScore"))
                {
                    PlayerPrefs.SetInt("HighScore", PlayerPrefs.GetInt("Score"));
                }
                PlayerPrefs.Save();
                SceneManager.LoadScene("GameOver");
            }
        }
	}
    void ShowRewardedVideo()
    {
        var options = new ShowOptions { resultCallback = HandleShowResult };
        Debug.Log("Tocando video");
        Advertisement.Show("rewardedVideo", options);
    }
    void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            Debug.Log("Video completed - Offer a reward to the player");
            PlayerPrefs.SetString("Segunda", "s");
            PlayerPrefs.SetString("Over", "n");
            tap.transform.position = new Vector3(0, 12, -5);
            transform.position = new Vector3(0, 12, -10);
            Reiniciar.transform.position = new Vector3(0, 12, -10);
            JaUsou = true;
        }
        else if (result == ShowResult.Skipped)
        {
            Debug.LogWarning("Video was skipped - Do NOT reward the player");
            if (PlayerPrefs.GetInt("Score") > PlayerPrefs.GetInt("HighScore"))
            {
                PlayerPrefs.SetInt("HighScore", PlayerPrefs.GetInt("Score"));
            }
            PlayerPrefs.Save();
            SceneManager.LoadScene("GameOver");
        }
        else if (result == ShowResult.Failed)
        {
            Debug.LogError("Video failed to show");
            if (PlayerPrefs.GetInt("Score") > PlayerPrefs.GetInt("HighScore"))
            {
                PlayerPrefs.SetInt("HighScore", PlayerPrefs.GetInt("Score"));
            }
            PlayerPrefs.Save();
            SceneManager.LoadScene("GameOver");
        }
    }
}
