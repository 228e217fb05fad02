using UnityEngine;

public class GameMangerScript : MonoBehaviour {

	// Inactive until the level ends; holds lvlComStarsScript.
	public GameObject lvlCompletePanel;

	#region LEVEL_COMPLETE
	/// <summary>
	/// Called by FinishPointScript when the car crosses the finish: stores the lives left as the level's
	/// stars, under the key that lvlComStarsScript reads, adds the level's bonus to the cash, unlocks the
	/// next level and shows the level-complete panel.
	/// </summary>
	public void LevelComplete() {
		int curntLevel = PlayerPrefs.GetInt(Constants.current_levels);
		PlayerPrefs.SetInt("star_" + (curntLevel + 1), Constants.LifeHearts);
		PlayerPrefs.SetInt(Constants.cash, PlayerPrefs.GetInt(Constants.cash) + Constants.Wining_Bonus[curntLevel]);

		if(PlayerPrefs.GetInt(Constants.total_levels_unlocked) < curntLevel + 1) {
			PlayerPrefs.SetInt(Constants.total_levels_unlocked, curntLevel + 1);
		}

		lvlCompletePanel.SetActive(true);
	}
	//END
	#endregion
}
