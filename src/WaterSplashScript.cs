using UnityEngine;

public class WaterSplashScript : MonoBehaviour {

	public GameObject player;

	// Use this for initialization
	void Start () {
		Invoke("findPlayer", 0.2f);
	}
	
	void findPlayer() {
		player = GameObject.FindGameObjectWithTag("Player");
	}
	// Update is called once per frame
	void Update () {
	
	}


	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			    // Enables the player's third child, so reordering the player's children changes
			    // what appears.
			    player.transform.GetChild(2).gameObject.SetActive(true);
		}
	}
}
