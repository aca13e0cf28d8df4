/*
 * Moves a police car after the player. Within 75 units it closes in with MoveTowards, at 80% speed
 * once it has hit the player; farther away it drifts along world +x. Each hit on the player plays
 * a sound, vibrates the device and takes 50 from the player's health slider, and reaching zero
 * fails the level. After countCollision hits, the car hands its movement to its AutoMoveAndRotate
 * and switches this script off. Touching an Enemies-tagged object sets that object's spin to 75
 * degrees per second about y.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UnityStandardAssets.Utility
{
    public class FollowPlayerPolice : MonoBehaviour {
        public float speed;
        public float sensitivity;
        public int countCollision;
        /// <summary>
        /// Becomes true when count reaches countCollision. After that, Update hands off movement
        /// and later collisions with the player are ignored.
        /// </summary>
        public bool numberOfCollisions;

        public AudioSource hitSound,levelFailSOund;
        public Slider healthSlider;
        public Text healthText;

        private Transform target;

        /// <summary>
        /// count is compared with == in OnCollisionEnter, so a countCollision of 0 or less never
        /// sets numberOfCollisions.
        /// </summary>
        private int count; //to count number of collisions with police car

        private bool collideWithTraffic;

        // Use this for initialization
        void Start()
        {
            target = GameObject.FindGameObjectWithTag("Player").transform;
            collideWithTraffic = false;
            numberOfCollisions = false;
            count = 0;

        }

        // Update is called once per frame
        void Update()
        {
            if(!numberOfCollisions)
            {
                float targetDistance = Vector3.Distance(target.position, transform.position); //this returns the distance between the two posiitons given the.
                  //this Vector3.Distance() returns the distance between the 2 vectors parsed in as parameters, in same way transform.position is a vector3;

                  if(targetDistance < 75.0f)
                  {
                      // Example: with speed 10 and a 0.02 s frame, the car steps 0.2 units toward
                      // the player before any hit and 0.16 after one.
                      if(count == 0)
                      {
                          transform.position = Vector3.MoveTowards(transform.position, target.position, speed * Time.deltaTime);
                      }
                      else if(count >= 1)
                      {
                          transform.position = Vector3.MoveTowards(transform.position, target.position, speed * Time.deltaTime * 0.8f);
                      }
                  }
                  else
                  {
                      // Out of range the car only slides along world +x at speed × sensitivity per
                      // second, without steering toward the player.
                      transform.position += Vector3.right * (speed * Time.deltaTime * sensitivity);
                  }
            }
            else
            {
                // GetComponentInChildren checks this object first, so the second line switches off
                // this script and Update stops running.
                GetComponentInChildren<AutoMoveAndRotate>().enabled = true;
                GetComponentInChildren<FollowPlayerPolice>().enabled = false;
            }

        }

        void OnCollisionEnter(Collision collision)
        {

            if(collision.gameObject.tag == "Enemies")
            {
                collision.gameObject.GetComponentInChildren<AutoMoveAndRotate>().rotateDegreesPerSecond.value = new Vector3(0.0f, 75f, 0.0f);
            }


            // Enemies still get the spin change above after the hand-off; only the player-hit
            // handling is skipped.
            if (!numberOfCollisions)
            {
                if (collision.gameObject.tag == "Player")
                {
                    hitSound.Play();
                    Handheld.Vibrate();
                    count++;
                    if (count == countCollision)
                    {
                        numberOfCollisions = true;
                    }

                    // Health is taken from the collided object's Player slider, but the percentage
                    // text reads this script's healthSlider, so both must reference the same
                    // slider. Example: maxValue 200 and value 150 give 150 / 2 = 75, shown as
                    // "75%".
                    collision.gameObject.GetComponentInChildren<Player>().healthSlider.value -= 50f;
                    healthText.text = (healthSlider.value / ((healthSlider.maxValue) / 100)) + "%";

                    if (collision.gameObject.GetComponentInChildren<Player>().healthSlider.value <= 0)
                    {
                        StaticVariables.levelFailed = true;
                        healthText.text = "0";
                        levelFailSOund.Play();
                        // Turning off this car's collider and gravity stops further contact once
                        // the level has failed.
                        GetComponentInChildren<BoxCollider>().enabled = false;
                        GetComponentInChildren<Rigidbody>().useGravity = false;
                    }

                }
            }





        }


    }
}
