/*
 * Scrolls a collectible coin to the left and keeps the score. Catching it with Jack adds a point;
 * letting it pass x = -9 takes one away, never going below zero; either way it respawns at x = 9
 * at a random height. The score is mirrored into PlayerPrefs "Score", which the shot speed, the
 * game-over screen and the high-score saves read. The script also sets "Mostarda" to start Jack's
 * pickup animation and animates the Coletou and Passou indicators over a 50-frame countdown.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Moeda : MonoBehaviour {
    Vector3 Pos_Inicial;
    float velocidade;
    int layer;
    public Text Texto,Texto2;
    int Score, HighScore;
    AudioSource Fonte_Som;
    Vector3 Pos_T1,Pos_T2;
    public GameObject Coletou;
    public GameObject Jack;
    public GameObject Passou;
    bool coletou;
    bool passou;
    int timer;
    float PassouY;
    // Use this for initialization
    void Start () {
        Pos_T1 = Texto.transform.position;
        Pos_T2 = Texto2.transform.position;
        Texto.transform.position = Pos_T1;
        Texto2.transform.position = Pos_T2;
        Fonte_Som = GetComponent<AudioSource>();
        layer = -6;
        // Pos_Inicial is both the respawn x and the spot the coin is held at while the game is
        // over; layer serves as the z value.
        Pos_Inicial = new Vector3(9f, 7f, layer);
        velocidade = 0.1f;
        Score = 0;
        PlayerPrefs.SetString("Mostarda", "n");
        PlayerPrefs.SetInt("Score", 0);
        coletou = false;
        timer = 50;
        PassouY = 6f;
        try
        {
            HighScore = PlayerPrefs.GetInt("HighScore");
        }
        catch
        {
            HighScore = 0;
            PlayerPrefs.SetInt("HighScore", HighScore);
            PlayerPrefs.Save();
        }
    }
	
	// Update is called once per frame
	void Update () {
        if (PlayerPrefs.GetString("Over") == "n")
        {
            // Speed rises from 0.075 to 0.1 units per frame once the score passes 12.
            if (PlayerPrefs.GetInt("Score") <= 12)
            {
                velocidade = 0.075f;
            }
            else if (PlayerPrefs.GetInt("Score") > 12)
            {
                velocidade = 0.1f;
            }
            transform.position = new Vector3(transform.position.x - velocidade, transform.position.y, layer);
            if (transform.position.x < -9f)
            {
                // The int overload gives a whole-number height from -8 to 7.
                transform.position = new Vector3(Pos_Inicial.x, Random.Range(-8, 8), layer);
                if (Score > 0)
                {
                    Score--;
                    PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") - 1);
                }
                passou = true;
                PassouY = 6f;
            }
            Texto.text = " " + Score;
            Texto2.text = " " + Score;
        }
        else
        {
            transform.position = Pos_Inicial;
        }
        // Passou and coletou share timer, so while both are active it falls by 2 per frame. On its
        // own, Passou moves for 50 frames, dropping from y 6 to 3.5, and then parks at (-10, -10).
        if(passou)
        {
                timer--;
            if(timer>=0)
            {
                PassouY -= 0.05f;
               Passou.transform.position = new Vector3(0, PassouY, Passou.transform.position.z);
            }
            else
            {
                Passou.transform.position = new Vector3(-10, -10, Passou.transform.position.z);
                passou = false;
                timer = 50;
            }
            
        }
        if(coletou)
        {
            timer--;
            if (timer >= 0)
            {
                Coletou.transform.position = new Vector3(Jack.transform.position.x, Coletou.transform.position.y + 0.05f, transform.position.z);
            }
            else
            {
                coletou = false;
                timer = 50;
                Coletou.transform.position = new Vector3(-10, Jack.transform.position.y + 1f, transform.position.z);
            }
        }
	}
    public void OnTriggerEnter2D(Collider2D collision)
    {
        // The collision is matched by the object name Jack. Save writes the new score and the
        // Mostarda flag together.
        if (collision.gameObject.name == "Jack")
        {
            Fonte_Som.Play();
            transform.position = new Vector3(Pos_Inicial.x, Random.Range(-8, 8), layer);
            Score++;
            PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + 1);
            PlayerPrefs.SetString("Mostarda", "s");
            PlayerPrefs.Save();
            Coletou.transform.position = new Vector3(-10, Jack.transform.position.y + 1f, transform.position.z);
            coletou = true;

        }
    }
}
