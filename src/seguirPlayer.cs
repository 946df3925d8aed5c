using UnityEngine;

public class seguirPlayer : MonoBehaviour {
    public Transform playerPosition;
    // Use this for initialization
    void Start () {
            playerPosition = GameObject.FindWithTag("Player").GetComponent<Transform>();
        }
	
	// Update is called once per frame
	void Update () {
		// The position is copied from the tagged player every frame, so this object sits exactly
		// on it.
		transform.position = playerPosition.position;
	}
}
