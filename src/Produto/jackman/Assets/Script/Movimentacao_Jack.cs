/*
 * Flies Jack in physics steps, driven by string flags in PlayerPrefs that other scripts share.
 * Over ends control and slides him down and left. Tiro marks a hit and plays an injured animation
 * for 0.8 s before clearing itself. Mostarda marks a coin pickup and plays its animation for 0.2
 * s. Segunda moves him back right to his start x. While no flag applies, holding Fire1 pushes him
 * upward and plays the flying animation and sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Movimentacao_Jack : MonoBehaviour {
    bool Toque;
    public Rigidbody2D Personagem;
    float Forca_Impulso = 160f;
    Animator anim;
    Vector3 Pos_Inicial;
    float Timer;
    float Timer_Mostarda;
    float EsperaAnimacao;
    AudioSource Fonte_Audio;
    // Use this for initialization
    void Start () {
        Fonte_Audio = GetComponent<AudioSource>();
        Pos_Inicial = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        Toque = false;
        Personagem = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        anim.Play("JackIdle");
        EsperaAnimacao = 0.8f;
        Timer = 0;
        Timer_Mostarda = 0;
	}
	void FixedUpdate()
    {
        if (PlayerPrefs.GetString("Over") == "n")
        {
            if (PlayerPrefs.GetString("Tiro") == "n")
            {
                // Fire1 adds 160 units of upward force for each physics step it is held; releasing
                // it stops the push, the sound and the flying animation.
                if (Input.GetButton("Fire1"))
                {
                    if ((!Fonte_Audio.isPlaying) && PlayerPrefs.GetString("Mostarda") == "n")
                    {
                        Fonte_Audio.Play();
                    }
                    Personagem.AddForce(new Vector2(0, Forca_Impulso));

                    if (PlayerPrefs.GetString("Mostarda") == "n")
                    {
                        anim.Play("JackFly");
                    }

                }
                else
                {
                    if (Fonte_Audio.isPlaying)
                    {
                        Fonte_Audio.Stop();
                    }
                    if (PlayerPrefs.GetString("Mostarda") == "n")
                    {
                        anim.Play("JackIdle");
                    }
                }
                // After a revive, Jack may have drifted left during the game-over slide, so he
                // moves back right by 0.1 per step until he reaches his start x.
                if (PlayerPrefs.GetString("Segunda") == "s")
                {
                    if (transform.position.x < Pos_Inicial.x)
                    {
                        transform.position = new Vector3(transform.position.x + 0.1f, transform.position.y, transform.position.z);
                    }
                }
            }
            else
            {
                if (Fonte_Audio.isPlaying)
                {
                    Fonte_Audio.Stop();
                }
                // The injured timer only advances while no coin animation is running, so a pickup
                // delays the end of the hit state.
                if (PlayerPrefs.GetString("Mostarda") == "n")
                {
                    anim.Play("JackInjured");
                    // Inside FixedUpdate, Time.deltaTime returns the fixed step, so the 0.8 s and
                    // 0.2 s waits are measured in physics time.
                    Timer += Time.deltaTime;

                    if (Timer > EsperaAnimacao)
                    {
                        Timer = 0;
                        PlayerPrefs.SetString("Tiro", "n");
                    }
                }
            }
            if (PlayerPrefs.GetString("Mostarda") == "s")
            {
                anim.Play("JackTakeCoin");
                Timer_Mostarda += Time.deltaTime;
                if (Timer_Mostarda > 0.2f)
                {
                    Timer_Mostarda = 0;
                    PlayerPrefs.SetString("Mostarda", "n");
                }
            }

        }
        else
        {
            if (Fonte_Audio.isPlaying)
            {
                Fonte_Audio.Stop();
            }
            // Moves 0.1 down and 0.1 left per step until x reaches -9 or y reaches -11.
            if (transform.position.x > -9f)
            {
                if(transform.position.y > -11f)
                transform.position = new Vector3(transform.position.x - 0.1f, transform.position.y - 0.1f, transform.position.z);
            }
        }
    }
}
