/*
 * Scrolls a sprite left by 0.08 units per frame and, once it is past x = -30, wraps it back to its
 * starting x at a random height between 3.5 and 9, keeping its starting z.
 */
using UnityEngine;

public class Aviao : MonoBehaviour {
    Vector3 Pos_Inicial;
    float velocidade;
	// Use this for initialization
	void Start () {
        Pos_Inicial = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        velocidade = 0.08f;
    }
	
	// Update is called once per frame
	void Update () {
        transform.position = new Vector3(transform.position.x - velocidade, transform.position.y, Pos_Inicial.z);
        if (transform.position.x < -30)
        {
            transform.position = new Vector3(Pos_Inicial.x, Random.Range(3.5f,9f), Pos_Inicial.z);
        }
	}
}
