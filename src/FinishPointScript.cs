/*
 * Reports level completion when a Player-tagged collider enters this trigger, if
 * Constants.Finished is false.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FinishPointScript : MonoBehaviour {
    bool once;
    void Start ()
    {
        once = false;
    }
	
	void Update ()
    {
       
    }
    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag== "Player" && !(Constants.Finished)  && !once)
        {
            // The flag is set before calling LevelComplete, so later entries cannot complete the
            // level again.
            once = true;
            Constants.Finished = false;
          Object.FindObjectOfType<GameMangerScript>().LevelComplete();
        }
    }
}
