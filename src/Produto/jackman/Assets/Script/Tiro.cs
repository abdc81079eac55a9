/*
 * Moves the enemy's shot left from the enemy's position, faster as the score grows, and counts
 * hits on Jack. The first two hits each remove a life icon and set Tiro, which freezes the shot
 * during Jack's injured state. The third hit removes the last icon and sets Over. The layer field
 * doubles as the z value and as an armed flag: -4 means armed and 20 means spent.
 */
using UnityEngine;

public class Tiro : MonoBehaviour {
    public GameObject inimigo;
    float velocidade;
    public GameObject Vida,Vida2,Vida3;
    int ID;
    bool GameOver;
    int layer;
    AudioSource Fonte_Som;
	// Use this for initialization
	void Start () {
        Fonte_Som = GetComponent<AudioSource>();
        velocidade = 0.25f;
        ID = 1;
        GameOver = false;
        PlayerPrefs.SetString("Over", "n");
        PlayerPrefs.SetString("Tiro", "n");
        layer = -4;
    }
	
	// Update is called once per frame
	void Update () {
        if (PlayerPrefs.GetString("Over") == "n")
        {
            if (PlayerPrefs.GetString("Tiro") == "n")
            {
                // Speed per frame by score: 0.15 up to 5, 0.2 from 6 to 12, 0.25 from 13 to 49,
                // and 0.3 above 50.
                if (PlayerPrefs.GetInt("Score") <= 5)
                {
                    velocidade = 0.15f;
                }
                else if (PlayerPrefs.GetInt("Score") > 5 && PlayerPrefs.GetInt("Score") <= 12)
                {
                    velocidade = 0.2f;
                }
                else if (PlayerPrefs.GetInt("Score") > 12 && PlayerPrefs.GetInt("Score") < 50)
                {
                    velocidade = 0.25f;
                }
                else if (PlayerPrefs.GetInt("Score") > 50)
                {
                    velocidade = 0.3f;
                }
                transform.position = new Vector3(transform.position.x - velocidade, transform.position.y, layer);
                // Passing x = -7 re-arms the shot at the enemy's position. The reset frame still
                // uses the old layer as z before it becomes -4.
                if (transform.position.x < -7)
                {
                    transform.position = new Vector3(inimigo.transform.position.x, inimigo.transform.position.y, layer);
                    layer = -4;
                }
            }
        }
        else
        {
            // Once the game is over, the shot is parked 15 units to the right of the enemy and
            // marked spent.
            transform.position = new Vector3(inimigo.transform.position.x + 15, inimigo.transform.position.y, layer);
            layer = 20;
        }
	}
    public void OnTriggerEnter2D(Collider2D collision)
    {
        // A spent shot restarts from the enemy still on layer 20, so it cannot hit again until it
        // wraps past x = -7. ID stays 3 after the third hit, so after a revive a single further
        // hit ends the game.
        if (collision.gameObject.name == "Jack" && layer == -4)
        {
            layer = 20;
            Handheld.Vibrate();
            Fonte_Som.Play();
            switch (ID)
            {
                case 1:
                    Vida.transform.position = new Vector3(-1, 10, 0);
                    transform.position = new Vector3(inimigo.transform.position.x, inimigo.transform.position.y, layer);
                    ID++;
                    PlayerPrefs.SetString("Tiro", "s");
                    break;
                case 2:
                    Vida2.transform.position = new Vector3(-1, 10, 0);
                    transform.position = new Vector3(inimigo.transform.position.x, inimigo.transform.position.y, layer);
                    ID++;
                    PlayerPrefs.SetString("Tiro", "s");
                    break;
                case 3:
                    Vida3.transform.position = new Vector3(-1, 10, 0);
                    transform.position = new Vector3(inimigo.transform.position.x, inimigo.transform.position.y, layer);
                    PlayerPrefs.SetString("Over", "s");
                    break;
            }
        }
    }
}
