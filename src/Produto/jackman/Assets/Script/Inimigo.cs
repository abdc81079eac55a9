/*
 * While Over is "n", the enemy chases Jack's height at 0.07 units per frame, keeping its own x and
 * its starting z. Once the game is over it stops where it is.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Inimigo : MonoBehaviour {
    float velocidade;
    public GameObject jack;
    bool GameOver;
    Vector3 Pos_Inicial;
	// Use this for initialization
	void Start () {
        velocidade = 0.07f;
        GameOver = false;
        Pos_Inicial = transform.position;
    }
	
	// Update is called once per frame
	void Update () {
        if (PlayerPrefs.GetString("Over") == "n")
        {

            // Heights are compared after rounding to one decimal, so the enemy stops stepping once
            // it is close. For example, at y 2.02 against Jack's 1.98, both round to 2.0 and the
            // enemy snaps to Jack's exact y.
            if (System.Math.Round(transform.position.y, 1) != System.Math.Round(jack.transform.position.y, 1))
            {
                if (transform.position.y < jack.transform.position.y)
                {
                    transform.position = new Vector3(transform.position.x, transform.position.y + velocidade, Pos_Inicial.z);
                }
                else
                {
                    transform.position = new Vector3(transform.position.x, transform.position.y - velocidade, Pos_Inicial.z);
                }
            }
            else
            {
                transform.position = new Vector3(transform.position.x, jack.transform.position.y, Pos_Inicial.z);
            }
        }
        
	}
    
}
