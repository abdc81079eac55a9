/*
 * Shows the saved score and high score every frame. On the first frame only, it plays the victory
 * clip when the score has reached the high score, and otherwise the defeat clip.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOver : MonoBehaviour {
    public Text pontuacao;
    public AudioSource Fonte_Som;
    public AudioClip Vitoria;
    public AudioClip Derrota;
    bool Tocar;

    // Use this for initialization
    void Start () {
        Fonte_Som = GetComponent<AudioSource>();
        Tocar = true;
    }
	
	// Update is called once per frame
	void Update () {
        pontuacao.text = "Score: " + PlayerPrefs.GetInt("Score") + "\nHighscore: " + PlayerPrefs.GetInt("HighScore");
        // A new record counts as a win because the Gameplay scripts raise the high score to the
        // score before loading this scene, which makes the two equal.
        if (PlayerPrefs.GetInt("Score") >= PlayerPrefs.GetInt("HighScore") && Tocar)
        {
            Fonte_Som.PlayOneShot(Vitoria, 1f);
            Tocar = false;
        }
        else if (PlayerPrefs.GetInt("Score") < PlayerPrefs.GetInt("HighScore") && Tocar)
        {
            Fonte_Som.PlayOneShot(Derrota, 1f);
            Tocar = false;
        }
    }
}
