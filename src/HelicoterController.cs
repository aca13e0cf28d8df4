/*
 * From stored level index 9 on, plays a backup call five seconds into the level, shows the
 * helicopter three seconds later, and switches its child Animator off and back on with timers. At
 * any level it hides the helicopter once the level is won or failed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HelicoterController : MonoBehaviour {

    public AudioSource backUpCalling;

    public GameObject helicopter;
    private float timer;
    private bool once;


	IEnumerator Start () {
        once = true;
        // Below index 9, once stays true and timer stays at 0, so Update never touches the
        // Animator and only the end-of-level hide applies.
        if(PlayerPrefs.GetInt("LevelNumber") >= 9)
        {
            once = false;
            timer = 10f;
            yield return new WaitForSeconds(5f);
            backUpCalling.Play();
            yield return new WaitForSeconds(3f);
            helicopter.SetActive(true);
            once = false;
            Invoke("DisableHelicopter", 8.5f);
        }
    }
	
	// Update is called once per frame
	void Update () {
        // The timer starts at 10 s when Start runs, so the Animator goes off about two seconds
        // after the helicopter appears at 8 s. DisableHelicopter turns it back on at 16.5 s.
        timer -= Time.deltaTime;
        if(timer <= 0f && !once)
        {
            once = true;
            helicopter.GetComponentInChildren<Animator>().enabled = false;
        }
        if(StaticVariables.levelcompleted || StaticVariables.levelFailed)
        {
            helicopter.SetActive(false);
        }

	}

    public void DisableHelicopter()
    {
        helicopter.GetComponentInChildren<Animator>().enabled = true;
    }
}
