using UnityEngine;

public class Base_Inimigo : MonoBehaviour {
    public GameObject June;
    // Use this for initialization
    void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        // Follows June every frame, kept 1.2 units below it.
        transform.position = new Vector3(June.transform.position.x, June.transform.position.y - 1.2f, June.transform.position.z);
	}
}
