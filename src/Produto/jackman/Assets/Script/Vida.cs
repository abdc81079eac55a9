using UnityEngine;

public class Vida : MonoBehaviour {
    Vector3 Pos_Inicial;
    public int ID;
	// Use this for initialization
	void Start () {
        Pos_Inicial = new Vector3(transform.position.x, transform.position.y, transform.position.z);
    }
	
	// Update is called once per frame
	void Update () {
        // Only the third heart comes back, once, when an extra life is granted. ID then moves past
        // 3.
        if (ID == 3)
        {
            if (PlayerPrefs.GetString("Segunda") == "s")
            {
                transform.position = Pos_Inicial;
                ID++;
            }
        }
    }
}
