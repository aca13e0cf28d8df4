using UnityStandardAssets.Utility;
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class StopTrafficCars : MonoBehaviour
    {
        GameObject[] enemyCars;
		
		int counter;
		bool once;
		bool restartedOnce;

        // Use this for initialization
        private void Start()
        {
            // Only cars tagged Enemies and active at Start are held. Ones spawned later are not
            // stopped.
            enemyCars = GameObject.FindGameObjectsWithTag("Enemies");
			counter = 0;
			once = false;
			restartedOnce = false;
        }


        // Update is called once per frame
        private void Update()
        {
			// Traffic freezes once on failure, and watchVideo restarts it once; each has its own
			// flag.
			if (StaticVariables.levelFailed  && counter == 0 && !once)
			{
				counter ++;
				
				once = true;
				
				 for (int i = 0; i < enemyCars.Length; i++) {
              		  // Each enemy needs AutoMoveAndRotate in its children; the car the player switched
              		  // off on the failing hit is included.
              		  enemyCars [i].GetComponentInChildren<AutoMoveAndRotate> (true).enabled = false;
               		 } 
			}
			
			if (StaticVariables.watchVideo && !restartedOnce)
			{
				
				
				restartedOnce = true;
				
				
				 for (int i = 0; i < enemyCars.Length; i++) {
              		  enemyCars [i].GetComponentInChildren<AutoMoveAndRotate> (true).enabled = true;
               		 } 
				}
        }
    }
}
