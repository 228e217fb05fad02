/*
 * Sets up a level scene from saved progress: it reads the level index and chosen car from
 * PlayerPrefs, then turns on the matching environment, camera, car and checkpoint group. Where the
 * car starts depends on Constants.LifeHearts: at 3 lives the shared checkpoint is reset to the
 * level start, and below 3 the car is moved to the last saved checkpoint. UpdateCheckPoint saves a
 * reached checkpoint into Constants, so that position is still there when the scene loads again.
 */
using UnityEngine;

public class LevelManagerScript : MonoBehaviour {
	       
    public GameObject[] hearts;
	public GameObject[] players;
	public GameObject[] CameraInit;
	public GameObject[] Environment;
	public Vector3 LastspawnPoint;
	private int curntLevel;

	public GameObject[] checkpoints1;
	public GameObject[] checkpoints2;
	public GameObject[] checkpoints3;
	public GameObject[] checkpoints4;
	public GameObject[] checkpoints5;
	public GameObject[] checkpoints6;
	public GameObject[] checkpoints7;
	public GameObject[] checkpoints8;
	public GameObject[] checkpoints9;
	public GameObject[] checkpoints10;
	public GameObject[] checkpoints11;
	public GameObject[] checkpoints12;
	public GameObject[] checkpoints13;
	public GameObject[] checkpoints14;
	public GameObject[] checkpoints15;

	// Use this for initialization
	void Start () {
		// GetInt gives 0 when the key is absent, so level 0 is used by default; Environment and
		// CameraInit have no bounds check and need an entry at this index.
		curntLevel = PlayerPrefs.GetInt(Constants.current_levels);
		Environment[curntLevel].SetActive(true);

		//SET CAMERA
		CameraInit[curntLevel].SetActive (true);

		//SET ORIGINAL POSITION
		if (Constants.LifeHearts == 3) {
			//NEW LEVEL STARTED
			Vector3 posInit = new Vector3(-173.08f,6.073f,0);

			// With full lives the checkpoint is reset here, but the car is not moved and keeps its
			// position in the scene.
			Constants.SetLastUpdatecheck(posInit);
		}

		// A LifeHearts value above 3 neither resets the checkpoint nor moves the car.
		LastspawnPoint = Constants.GetLastUpdatecheck(); // get vector3 pos

		// Below 3 lives the car is placed before it is activated on the next line.
		if(Constants.LifeHearts < 3) {
			//DO NOT MOVE TO ORIGINAL POSITION
			players[PlayerPrefs.GetInt(Constants.curnt_car)].transform.position = LastspawnPoint;
			}
		//END

		players[PlayerPrefs.GetInt(Constants.curnt_car)].SetActive(true);

		heartsUpdate ();
		activateCheckPoints ();
	}
	
	// Update is called once per frame
	void Update () {

	}

	#region HEARTS_UPDATE
	/// <summary>
	/// Heart p is shown only when p is below LifeHearts; for example, with 3 hearts and 2 lives,
	/// indexes 0 and 1 are on and 2 is off, and with 0 lives all are off.
	/// </summary>
	public void heartsUpdate() {
		for(int p=0;p<hearts.Length;p++) {
			if(p<= (Constants.LifeHearts-1) ) {
				hearts[p].SetActive(true);
			} else {
				hearts[p].SetActive(false);
			}
		}
	}
	//END	
	#endregion

	#region CHECK_POINTS
	public void UpdateCheckPoint(Transform tar) {
		// The position is also stored in Constants so that a reload with fewer than 3 lives spawns
		// the car here.
		LastspawnPoint =tar.position;
		Constants.SetLastUpdatecheck(LastspawnPoint);
	}

	//END

	#endregion

	#region ACTIVATE CHECK POINTS
	private void activateCheckPoints() {
		// Level index 0 maps to checkpoints1 and so on up to 14 and checkpoints15; any other index
		// turns nothing on, and no group is ever turned off.
		if(curntLevel == 0) {
			for(int i=0;i<checkpoints1.Length;i++) {
				checkpoints1[i].SetActive(true);
			}
		} else if(curntLevel == 1) {
			for(int i=0;i<checkpoints2.Length;i++) {
				checkpoints2[i].SetActive(true);
			}
		} else if(curntLevel == 2) {
			for(int i=0;i<checkpoints3.Length;i++) {
				checkpoints3[i].SetActive(true);
			}
		} else if(curntLevel == 3) {
			for(int i=0;i<checkpoints4.Length;i++) {
				checkpoints4[i].SetActive(true);
			}
		} else if(curntLevel == 4) {
			
			for(int i=0;i<checkpoints5.Length;i++) {
				checkpoints5[i].SetActive(true);
			}
		} else if(curntLevel == 5) {
			for(int i=0;i<checkpoints6.Length;i++) {
				checkpoints6[i].SetActive(true);
			}
		} else if(curntLevel == 6) {
			for(int i=0;i<checkpoints7.Length;i++) {
				checkpoints7[i].SetActive(true);
			}
		} else if(curntLevel == 7) {
			for(int i=0;i<checkpoints8.Length;i++) {
				checkpoints8[i].SetActive(true);
			}
		} else if(curntLevel == 8) {
			for(int i=0;i<checkpoints9.Length;i++) {
				checkpoints9[i].SetActive(true);
			}
		} else if(curntLevel == 9) {
			for(int i=0;i<checkpoints10.Length;i++) {
				checkpoints10[i].SetActive(true);
			}
		} else if(curntLevel == 10) {
			for(int i=0;i<checkpoints11.Length;i++) {
				checkpoints11[i].SetActive(true);
			}
		} else if(curntLevel == 11) {
			for(int i=0;i<checkpoints12.Length;i++) {
				checkpoints12[i].SetActive(true);
			}
		} else if(curntLevel == 12) {
			for(int i=0;i<checkpoints13.Length;i++) {
				checkpoints13[i].SetActive(true);
			}
		} else if(curntLevel == 13) {
			for(int i=0;i<checkpoints14.Length;i++) {
				checkpoints14[i].SetActive(true);
			}
		} else if(curntLevel == 14) {
			for(int i=0;i<checkpoints15.Length;i++) {
				checkpoints15[i].SetActive(true);
			}
		}
		//END
		
	}
	#endregion
}
