/*
 * Toggles all game audio on click through the static AudioListener.volume. While muted, the sem
 * icon sits one unit in front of this button; while sound is on, it is parked at (-10, -10).
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Som : MonoBehaviour {
    bool som;
    public GameObject sem;
	// Use this for initialization
	void Start () {
        som = true;
        // AudioListener.volume is global and survives scene loads, so a newly loaded scene starts
        // muted, with the icon showing, if sound was turned off earlier.
        if (AudioListener.volume == 0)
        {
            som = false;
            sem.transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z - 1);
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            Vector3 clickPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            RaycastHit2D hit = Physics2D.Raycast((Vector2)clickPosition, Vector2.zero, Mathf.Infinity, 1 << LayerMask.NameToLayer("Som"));

            if (hit.collider != null)
            {
                AtivarDesativar();
            }
        }
    }
    void AtivarDesativar()
    {
        som = !som;
        if (som)
        {
            AudioListener.volume = 1;
            sem.transform.position = new Vector3(-10,-10,sem.transform.position.z);
        }
        else
        {
            AudioListener.volume = 0;
            sem.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - 1);
        }
    }
}
