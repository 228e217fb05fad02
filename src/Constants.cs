/*
 * Holds the PlayerPrefs key names, two fifteen-entry bonus tables and the run state shared through
 * static fields: lives, crash count, finish flag and the last checkpoint position. Its Start
 * writes first-run defaults into PlayerPrefs, then resets lives to 3 and the checkpoint to the
 * level start. LevelManagerScript reads these keys and LifeHearts and uses the checkpoint
 * accessors to decide where the car spawns.
 */
using UnityEngine;

public class Constants : MonoBehaviour {
	public static string current_levels = "curLvl";
	public static string total_levels_unlocked = "lvlUnlockd";
	public static string curnt_car = "curnt_Car";
	public static string car_0 = "car_0";
	public static string car_1 = "car_1";
	public static string car_2 = "car_2";
	public static string car_3 = "car_3";
	public static string cash = "cash";

	/// <summary>
	/// Both tables have 15 entries, the same count as the star keys below.
	/// </summary>
	public static int[] Wining_Bonus = new int[]{350,400,390,410,440,510,545,610,590,615,660,700,720,800,950};
	public static int[] Lossing_Bonus = new int[]{150,100,90,110,140,110,95,100,90,215,260,200,320,400,450};

	public static int LifeHearts = 3;
	public static int Crashes;
	public static int cross_ad_panel = 1;
	public static bool Finished = false;
	private static Vector3 LastCheckPoint;
	public static string star_1 = "star_1";   
	public static string star_2 = "star_2";  
	public static string star_3 = "star_3";  
	public static string star_4 = "star_4";  
	public static string star_5 = "star_5";  
	public static string star_6 = "star_6";  
	public static string star_7 = "star_7";   
	public static string star_8 = "star_8"; 
	public static string star_9 = "star_9"; 
	public static string star_10 = "star_10";   
	public static string star_11 = "star_11"; 
	public static string star_12 = "star_12";   
	public static string star_13 = "star_13"; 
	public static string star_14 = "star_14"; 
	public static string star_15 = "star_15"; 
	// Use this for initialization
	void Start () {
		// These coordinates match posInit in LevelManagerScript.Start, so a change to one must be
		// made to the other.
		LastCheckPoint = new Vector3(-173.08f,6.073f,0);
		// Every time this component starts, lives go back to full, which LevelManagerScript reads
		// as a fresh level start.
		LifeHearts = 3;
		//SCORE
		if(!PlayerPrefs.HasKey(cash)) {
			PlayerPrefs.SetInt(cash,1500);
		}

		if(!PlayerPrefs.HasKey(curnt_car)) {
			PlayerPrefs.SetInt(curnt_car,0);
		}

		if(!PlayerPrefs.HasKey(total_levels_unlocked)) {
			PlayerPrefs.SetInt(total_levels_unlocked,0);
		}

		// Only car_0 is checked, so if car_0 exists this whole block is skipped even when other
		// car or star keys are missing; on a first run cars 0 and 1 start at 1 and cars 2 and 3 at
		// 0.
		if(!PlayerPrefs.HasKey(car_0)) {
			PlayerPrefs.SetInt(car_0,1);
			PlayerPrefs.SetInt(car_1,1);
			PlayerPrefs.SetInt(car_2,0);
			PlayerPrefs.SetInt(car_3,0);
			// STARS //
			PlayerPrefs.SetInt(star_1,0);
			PlayerPrefs.SetInt(star_2,0);
			PlayerPrefs.SetInt(star_3,0);
			PlayerPrefs.SetInt(star_4,0);
			PlayerPrefs.SetInt(star_5,0);
			PlayerPrefs.SetInt(star_6,0);
			PlayerPrefs.SetInt(star_7,0);
			PlayerPrefs.SetInt(star_8,0);
			PlayerPrefs.SetInt(star_9,0);
			PlayerPrefs.SetInt(star_10,0);
			PlayerPrefs.SetInt(star_11,0);
			PlayerPrefs.SetInt(star_12,0);
			PlayerPrefs.SetInt(star_13,0);
			PlayerPrefs.SetInt(star_14,0);
			PlayerPrefs.SetInt(star_15,0);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	
	}

	#region STATIC_METHODS

	/// <summary>
	/// The checkpoint is private and static, so it is read and written only through this pair and
	/// outlives any one scene.
	/// </summary>
	public static Vector3 GetLastUpdatecheck() {
		return LastCheckPoint;
	}

	public static void SetLastUpdatecheck(Vector3 v) {
		LastCheckPoint = v;
	}
	#endregion


}
