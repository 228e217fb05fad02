using UnityEngine;

public class UpdateCheckPointScript : MonoBehaviour {

	bool once;

	// Use this for initialization
	void Start () {
		once = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			// Only the first player contact saves this checkpoint; later touches are ignored.
			if (!once) {
				once = true;
				FindObjectOfType<LevelManagerScript>().UpdateCheckPoint(transform);
			}
		}
	}

}
