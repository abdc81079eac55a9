/*
 * Scrolls this object's texture sideways by an amount per second chosen by its tag, from c1 at
 * 0.05 up to c4 at 0.2, to layer the background. Any other tag leaves vel at 0, and the texture
 * stays still.
 */
using UnityEngine;
public class Parallax : MonoBehaviour {
    Renderer back;
    float vel;
    string nomeBack;
	// Use this for initialization
	void Start () {
        back = GetComponent<Renderer>();
        nomeBack = gameObject.tag;
	}
	
	// Update is called once per frame
	void Update () {
        switch(nomeBack)
        {
            case "c1":
                vel = 0.05f;
                break;
            case "c2":
                vel = 0.1f;
                break;
            case "c3":
                vel = 0.15f;
                break;
            case "c4":
                vel = 0.2f;
                break;
        }

        Vector2 movimentacao = new Vector2(vel * Time.deltaTime, 0);

        
            back.material.mainTextureOffset += movimentacao;
       
	}
}
