/*
 * On a first play recorded in PlayerPrefs, holds the race for eight seconds behind an instruction
 * panel. After a half-second delay, Start freezes the player, every enemy tagged "Enemies" and the
 * moving object by disabling their movement components. It also hides the control canvas for the
 * saved CarID and stops the car sound. Invoke then calls PlayGameNormally, which reverses each of
 * those steps on the objects Start found.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI; 

namespace UnityStandardAssets.Utility
{
    public class Intruction : MonoBehaviour
    {
        public Image intrsPanel;        
        public GameObject player;
        public GameObject[] enemies;
        public GameObject movingObject;
        public AudioSource CarSound;

        public GameObject[] TCKCanvas1;

        // Use this for initialization
        IEnumerator Start()
        {
            yield return new WaitForSeconds(0.5f);

            // The flag is set to 1 before the panel is shown, so any later Start that reads it
            // skips the instructions.
            if (PlayerPrefs.GetInt("FirstTymPlay") != 1)
            {
                PlayerPrefs.SetInt("FirstTymPlay",1);
                intrsPanel.gameObject.SetActive(true);

                player = GameObject.FindGameObjectWithTag("Player");
                player.GetComponentInChildren<Player>().enabled = false;
                player.GetComponentInChildren<AutoMoveAndRotate>().enabled = false;

                enemies = GameObject.FindGameObjectsWithTag("Enemies");
                for (int i = 0; i < enemies.Length; i++)
                {
                    enemies[i].GetComponentInChildren<AutoMoveAndRotate>().enabled = false;
                }

                movingObject = GameObject.FindGameObjectWithTag("MovingObjects");
                movingObject.GetComponentInChildren<AutoMoveAndRotate>().enabled = false;

                // CarID selects the TCKCanvas1 entry for the current car, so it must be a valid
                // index into that array.
                TCKCanvas1[PlayerPrefs.GetInt("CarID")].SetActive(false);
                CarSound.Stop();

                Invoke("PlayGameNormally",8);
            }
        }

        public void PlayGameNormally()
        {
            movingObject.GetComponentInChildren<AutoMoveAndRotate>().enabled = true;
            player.GetComponentInChildren<Player>().enabled = true;
            player.GetComponentInChildren<AutoMoveAndRotate>().enabled = true;
            intrsPanel.gameObject.SetActive(false);
            for (int i = 0; i < enemies.Length; i++)
            {
                enemies[i].GetComponentInChildren<AutoMoveAndRotate>().enabled = true;
            }

            TCKCanvas1[PlayerPrefs.GetInt("CarID")].SetActive(true);
            CarSound.Play();
        }

    }
}
