/*
 * Drives a car sprite right by 0.08 units per frame. Past x = 15 it jumps back to its start,
 * restarts its sound if that was playing, and plays one of three colour animations picked at
 * random.
 */
using UnityEngine;

public class Carro : MonoBehaviour {
    Vector3 Pos_Inicial;
    float velocidade;
    AudioSource Fonte_Som;
    Animator anim;
    int Escolha;
	// Use this for initialization
	void Start () {
        anim = GetComponent<Animator>();
        Fonte_Som = GetComponent<AudioSource>();
        Pos_Inicial = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        velocidade = 0.08f;
	}
	
	// Update is called once per frame
	void Update () {
        transform.position = new Vector3(transform.position.x + velocidade, transform.position.y, Pos_Inicial.z);
        if (transform.position.x > 15)
        {
            transform.position = Pos_Inicial;
            // Stop followed by Play restarts the clip from the beginning for the new pass; a
            // source that was silent stays silent.
            if(Fonte_Som.isPlaying)
            {
                Fonte_Som.Stop();
                Fonte_Som.Play();
            }
            // The int overload excludes the upper bound, so Escolha is 0, 1 or 2.
            Escolha = Random.Range(0, 3);
            try
            {
                switch(Escolha)
                {
                    case 0:
                        anim.Play("CarVermelho");
                        break;
                    case 1:
                        anim.Play("CarVerde");
                        break;
                    case 2:
                        anim.Play("CarRoxo");
                        break;

                }
            }
            catch
            {
                anim.Play("CarRoxo");
            }
            
        }
	}
}
