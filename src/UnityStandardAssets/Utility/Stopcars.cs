/*
 * Each frame, reacts to level state for an inspector-filled list of police cars. On the first
 * frame with levelcompleted set, each active car drives off at 50 units per second on x, and its
 * chase scripts and audio are disabled. Every object tagged "Lights" is also deactivated then.
 * After completion, or while levelFailed is set, active cars' AudioSources are disabled every
 * frame. PlayPoliceSiren also disables those AudioSources.
 */
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class Stopcars : MonoBehaviour
    {
       public GameObject[] policeCars;
       
	   /// <summary>
	   /// counter becomes 1 on completion and keeps the muting branch running every later frame,
	   /// even if levelcompleted is cleared.
	   /// </summary>
	   int counter;
	   bool once;

        // Use this for initialization
        private void Start()
        {
			once = false;
        }


        // Update is called once per frame
        private void Update()
        {
		
		 // The failure branch also sets once, so a failure before completion prevents the
		 // drive-off block entirely.
		 if (StaticVariables.levelcompleted && !once )
		 {
			
			counter ++;
			
			once = true;
			
		   for (int i = 0; i < policeCars.Length; i++) {
           	 // Inactive cars are skipped, leaving their scripts and audio untouched.
           	 if (policeCars [i].activeInHierarchy) {
               
			   if(policeCars [i].GetComponentInChildren<AutoMoveAndRotate> () != null)
			   {
				policeCars [i].GetComponentInChildren<AutoMoveAndRotate> ().enabled = true;
			    // Each car gets a speed of 50 units per second along x.
			    policeCars [i].GetComponentInChildren<AutoMoveAndRotate> ().moveUnitsPerSecond.value = new Vector3 (50f, 0f, 0f);
				 
				 
			   }
				if(policeCars [i].GetComponentInChildren<FollowPlayerPolice> () != null)
			  	{
				policeCars [i].GetComponentInChildren<FollowPlayerPolice> ().enabled = false;
				
			  	}
				if(policeCars [i].GetComponentInChildren<PoliceCar> () != null)
			  	{
				policeCars [i].GetComponentInChildren<PoliceCar> ().enabled = false;
				
			  	}
				if(policeCars [i].GetComponentInChildren<PoliceCarFrontAttack> () != null)
			  	{
				policeCars [i].GetComponentInChildren<PoliceCarFrontAttack> ().enabled = false;
			  	}
				if(policeCars [i].GetComponentInChildren<PoliceStraightMove>() != null)
			  	{
				policeCars [i].GetComponentInChildren<PoliceStraightMove> ().enabled = false;
			  	}
				
				// Unlike the scripts above, the AudioSource is not null-checked, so every active
				// car needs one among its children.
				policeCars [i].GetComponentInChildren<AudioSource> ().enabled = false;
           		 }
       		 } 
			 // The lookup happens at completion time and finds only active tagged objects, so
			 // lights inactive then stay as they are.
			 GameObject[] lights = GameObject.FindGameObjectsWithTag("Lights");
			 
			  for (int j = 0; j < lights.Length; j++) {
					
				    if (lights != null) {
						
              		  lights [j].SetActive(false);
           		 }
					}
		   
		 }
		  
		  if (StaticVariables.levelFailed || counter>=1) {
			  
			  once = true;
			  
			   for (int i = 0; i < policeCars.Length; i++) {
           	 if (policeCars [i].activeInHierarchy) {
               
				policeCars [i].GetComponentInChildren<AudioSource> ().enabled = false;
				
				
           		 }
       		 }
			  
		  }
	 }
	 
	 
	 public void PlayPoliceSiren()
	  {
		   for (int i = 0; i < policeCars.Length; i++) {
           	 if (policeCars [i].activeInHierarchy) {
               
				
				policeCars [i].GetComponentInChildren<AudioSource> ().enabled = false;
           		 }
       		 }
	  }
    }
}
