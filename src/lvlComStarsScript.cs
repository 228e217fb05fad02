/*
 * Half a second after start, hides every star object, then shows the one matching the star count
 * saved for the level after the stored current level.
 */
using UnityEngine;

public class lvlComStarsScript : MonoBehaviour {

	public GameObject[] starss;

	void Start () {
		Invoke("showStars",0.5f);
	}

	void showStars()
	{
		for(int a=0;a<starss.Length;a++)
		{
			starss[a].SetActive(false);
		}
		
		int current_lvl=PlayerPrefs.GetInt(Constants.current_levels);
		// A stored value of 2 reads key "star_3".
		current_lvl=current_lvl+1;
		int starsnum=PlayerPrefs.GetInt("star_"+current_lvl);

		// Any count outside 1 to 3 leaves all stars hidden.
		if(starsnum==1)
		{
			starss[0].SetActive(true);
		}
		else if(starsnum==2)
		{
			starss[1].SetActive(true);
		}
		else if(starsnum==3)
		{
			starss[2].SetActive(true);
		}
	}

	void Update () {
	}
}
