/*
 * Activates only the car whose index matches the stored CarID and moves it to the position and
 * rotation of the object tagged SpawnPoint.
 */
using UnityEngine;
using UnityEngine.UI;
namespace TouchControlsKit
{
    public class CarLoader : MonoBehaviour
    {
        public GameObject[] cars;
        public Slider playerHealth;
        int id;
        bool once;
        // Start is called before the first frame update
        void Start()
        {
            // CarID is written by the selection screen; a missing key reads 0, so the first car is
            // used.
            id = PlayerPrefs.GetInt("CarID");
            for (int i = 0; i < cars.Length; i++)
            {
                if (id == i)
                {
                    cars[i].SetActive(true);
                }
                else
                {
                    cars[i].SetActive(false);
                }
            }

            // An object tagged SpawnPoint must exist, and CarID must be a valid index into cars.
            Transform spawn = GameObject.FindGameObjectWithTag("SpawnPoint").transform;
            cars[id].transform.position = spawn.transform.position;
            cars[id].transform.rotation = spawn.transform.rotation;

            once = false;
        }

    }
}
