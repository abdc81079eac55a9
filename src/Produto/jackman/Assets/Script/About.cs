/*
 * Slides an about panel in and out on clicks. A click on a collider in the UI layer opens it, and
 * a click in the Voltar layer closes it. Every frame the panel steps 0.5 units along x toward 0,
 * or back toward -6, while the back button is moved in front of or behind the scene on z.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class About : MonoBehaviour {
    public GameObject about;
    public GameObject voltar;
    /// <summary>
    /// True while the panel should be open. Both click checks below can set it in the same frame,
    /// and the Voltar check runs last, so a click that hits both layers closes the panel.
    /// </summary>
    bool carregar;
	// Use this for initialization
	void Start () {
        carregar = false;
    }
	
	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            Vector3 clickPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            RaycastHit2D hit = Physics2D.Raycast((Vector2)clickPosition, Vector2.zero, Mathf.Infinity, 1 << LayerMask.NameToLayer("UI"));

            if (hit.collider != null)
            {
                carregar = true;
            }
        }
        if (Input.GetMouseButtonDown(0))
        {
            Vector3 clickPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            RaycastHit2D hit = Physics2D.Raycast((Vector2)clickPosition, Vector2.zero, Mathf.Infinity, 1 << LayerMask.NameToLayer("Voltar"));

            if (hit.collider != null)
            {
                carregar = false;
            }
        }
        if (carregar == true)
        {
            if (about.transform.position.x < 0)
            {
                about.transform.position = new Vector3(about.transform.position.x + 0.5f, 0, -5f);
            }
            else
                voltar.transform.position = new Vector3(voltar.transform.position.x, voltar.transform.position.y, -6f);
        }
        else
        {

            if (about.transform.position.x > -6)
            {
                about.transform.position = new Vector3(about.transform.position.x - 0.5f, 0, -5f);
                voltar.transform.position = new Vector3(voltar.transform.position.x, voltar.transform.position.y, 6f);
            }
        }
    }
}
