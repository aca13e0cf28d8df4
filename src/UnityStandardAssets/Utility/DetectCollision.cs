/*
 * Sets the right flag on the Dragging component under mainCamera to true while a Player-tagged
 * collider is inside this trigger, and to false when it leaves.
 */
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class DetectCollision : MonoBehaviour
    {
         public GameObject mainCamera;
        void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.tag == "Player")
            {
                // Dragging is searched for on mainCamera or its children on every call.
                mainCamera.GetComponentInChildren<Dragging>().right = true;
            }
            else if (other.gameObject.tag == "Enemies")
            {
               
               
            }
        }
        /// <summary>
        /// Stay sets the flag again on each physics step while the player is inside, so it stays
        /// true for the whole overlap.
        /// </summary>
        void OnTriggerStay(Collider other)
        {
            if (other.gameObject.tag == "Player")
            {
                mainCamera.GetComponentInChildren<Dragging>().right = true;

            }
        }
        void OnTriggerExit(Collider other)
        {
            if (other.gameObject.tag == "Player")
            {
               
                mainCamera.GetComponentInChildren<Dragging>().right = false;

            }
        }
    }

}
