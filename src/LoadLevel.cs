/*
 * Configures a level scene from the saved LevelNumber preference. Awake turns on one of five
 * environment objects, sets the directional light's intensity and activates the matching entry in
 * Levels. Start then sets the player's health slider maximum and fill. Both methods reread the
 * same key, so the level number must be stored before this scene loads. PlayerPrefs.GetInt returns
 * 0 for a missing key, which selects level 0. Unity calls Awake before Start, so the environment
 * and level object are already active when the health is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadLevel : MonoBehaviour
{
    /// <summary>
    /// Indexed directly by LevelNumber, so it needs an entry for every level number that can be
    /// saved, at least 0 through 51 as handled below.
    /// </summary>
    public GameObject[] Levels;
    /// <summary>
    /// Needs at least five entries, because each branch in Awake touches indices 0 to 4.
    /// </summary>
    public GameObject[] Enviroments;
    public GameObject directionalLight;
    public Slider playerHealthSlider;

    /// <summary>
    /// Each branch turns one environment on and the other four off, so only one is visible whatever
    /// their starting state. Every number from 0 to 51 falls in exactly one branch: 24 selects
    /// environment 0 with intensity 2, and 27 selects environment 4 with intensity 3. A number
    /// outside that range leaves the environments and light as they were set in the scene.
    /// </summary>
    private void Awake()
    {
        if ((PlayerPrefs.GetInt("LevelNumber") >= 0 && PlayerPrefs.GetInt("LevelNumber") <= 3) || (PlayerPrefs.GetInt("LevelNumber")==16 || PlayerPrefs.GetInt("LevelNumber")==17 || PlayerPrefs.GetInt("LevelNumber")==24 || PlayerPrefs.GetInt("LevelNumber") == 31 || PlayerPrefs.GetInt("LevelNumber") == 32 || PlayerPrefs.GetInt("LevelNumber")==33 || PlayerPrefs.GetInt("LevelNumber") == 40 || PlayerPrefs.GetInt("LevelNumber") == 42 || PlayerPrefs.GetInt("LevelNumber") == 51 || PlayerPrefs.GetInt("LevelNumber") == 48))
        {
            Enviroments[0].SetActive(true);
            Enviroments[1].SetActive(false);
            Enviroments[2].SetActive(false);
            Enviroments[3].SetActive(false);
            Enviroments[4].SetActive(false);
            // GetComponentInChildren also searches directionalLight itself, so the Light may sit
            // on that object or on a child.
            directionalLight.GetComponentInChildren<Light>().intensity = 2;
        }
        else if ((PlayerPrefs.GetInt("LevelNumber") >= 4 && PlayerPrefs.GetInt("LevelNumber") <= 7) || (PlayerPrefs.GetInt("LevelNumber")==18 || PlayerPrefs.GetInt("LevelNumber")==19 || PlayerPrefs.GetInt("LevelNumber")==25 || PlayerPrefs.GetInt("LevelNumber")==30 || PlayerPrefs.GetInt("LevelNumber")==36 || PlayerPrefs.GetInt("LevelNumber")==37 || PlayerPrefs.GetInt("LevelNumber")==43 || PlayerPrefs.GetInt("LevelNumber")==47))
        {
            Enviroments[1].SetActive(true);
            Enviroments[0].SetActive(false);
            Enviroments[2].SetActive(false);
            Enviroments[3].SetActive(false);
            Enviroments[4].SetActive(false);
            directionalLight.GetComponentInChildren<Light>().intensity = 1;
        }
        else if ((PlayerPrefs.GetInt("LevelNumber")>=8 && PlayerPrefs.GetInt("LevelNumber")<=11) || (PlayerPrefs.GetInt("LevelNumber") == 20 || PlayerPrefs.GetInt("LevelNumber") == 21 || PlayerPrefs.GetInt("LevelNumber") == 26 || PlayerPrefs.GetInt("LevelNumber") == 29 || PlayerPrefs.GetInt("LevelNumber") == 34 || PlayerPrefs.GetInt("LevelNumber") == 35 || PlayerPrefs.GetInt("LevelNumber") == 41 || PlayerPrefs.GetInt("LevelNumber") == 45 || PlayerPrefs.GetInt("LevelNumber") == 49))
        {
            Enviroments[2].SetActive(true);
            Enviroments[1].SetActive(false);
            Enviroments[0].SetActive(false);
            Enviroments[3].SetActive(false);
            Enviroments[4].SetActive(false);
            directionalLight.GetComponentInChildren<Light>().intensity = 1;
        }
        else if (PlayerPrefs.GetInt("LevelNumber") >= 12 && PlayerPrefs.GetInt("LevelNumber") <= 15)
        {
            Enviroments[3].SetActive(true);
            Enviroments[2].SetActive(false);
            Enviroments[1].SetActive(false);
            Enviroments[0].SetActive(false);
            Enviroments[4].SetActive(false);
            directionalLight.GetComponentInChildren<Light>().intensity = 3;
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 22 || PlayerPrefs.GetInt("LevelNumber") == 23 || PlayerPrefs.GetInt("LevelNumber") == 27 || PlayerPrefs.GetInt("LevelNumber") == 28 || PlayerPrefs.GetInt("LevelNumber") == 38 || PlayerPrefs.GetInt("LevelNumber") == 39 || PlayerPrefs.GetInt("LevelNumber") == 44 || PlayerPrefs.GetInt("LevelNumber") == 46 || PlayerPrefs.GetInt("LevelNumber") == 50)
        {
            Enviroments[0].SetActive(false);
            Enviroments[3].SetActive(false);
            Enviroments[2].SetActive(false);
            Enviroments[1].SetActive(false);
            Enviroments[4].SetActive(true);
            directionalLight.GetComponentInChildren<Light>().intensity = 3;
        }

        // Runs whichever branch matched. LevelNumber must be a valid index into Levels, or this
        // array access throws.
        Levels[PlayerPrefs.GetInt("LevelNumber")].SetActive(true);
    }

    /// <summary>
    /// Branches are tried in order and the first match wins, and maxValue and value are set
    /// together so the bar starts full. Level 3 is excluded from the first range and lands in the
    /// 150 tier. Level 51 appears in both the 200 and 300 conditions; the 200 test comes first, so
    /// it gets 200. Every number from 0 to 51 matches some tier, and any other number leaves the
    /// slider as configured in the inspector.
    /// </summary>
    void Start()
    {
        if (PlayerPrefs.GetInt("LevelNumber") >= 0 && PlayerPrefs.GetInt("LevelNumber") <= 5 && PlayerPrefs.GetInt("LevelNumber")!=3)
        {
            playerHealthSlider.maxValue = 100;
            playerHealthSlider.value = 100;
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 3 || (PlayerPrefs.GetInt("LevelNumber") >= 6 && PlayerPrefs.GetInt("LevelNumber") <= 9))
        {
            playerHealthSlider.maxValue = 150;
            playerHealthSlider.value = 150;
        }
        else if ((PlayerPrefs.GetInt("LevelNumber") >= 10 && PlayerPrefs.GetInt("LevelNumber") <= 14) || (PlayerPrefs.GetInt("LevelNumber")==18 || PlayerPrefs.GetInt("LevelNumber")==20 || PlayerPrefs.GetInt("LevelNumber")==27 || PlayerPrefs.GetInt("LevelNumber")==34 || PlayerPrefs.GetInt("LevelNumber")==38 || PlayerPrefs.GetInt("LevelNumber")==39 || PlayerPrefs.GetInt("LevelNumber")==43 || PlayerPrefs.GetInt("LevelNumber")==44 || PlayerPrefs.GetInt("LevelNumber")==51))
        {
            playerHealthSlider.maxValue = 200;
            playerHealthSlider.value = 200;
        }
        else if ((PlayerPrefs.GetInt("LevelNumber") >= 15 && PlayerPrefs.GetInt("LevelNumber") <= 17) || (PlayerPrefs.GetInt("LevelNumber") == 19 || (PlayerPrefs.GetInt("LevelNumber") >= 21 && PlayerPrefs.GetInt("LevelNumber") <= 26) || PlayerPrefs.GetInt("LevelNumber")==28 || (PlayerPrefs.GetInt("LevelNumber") >= 30 && PlayerPrefs.GetInt("LevelNumber") <= 33) || (PlayerPrefs.GetInt("LevelNumber") == 35 || PlayerPrefs.GetInt("LevelNumber") == 36 || PlayerPrefs.GetInt("LevelNumber") == 40 || PlayerPrefs.GetInt("LevelNumber") == 45 || (PlayerPrefs.GetInt("LevelNumber") >= 47 && PlayerPrefs.GetInt("LevelNumber") <= 49))))
        {
            playerHealthSlider.maxValue = 250;
            playerHealthSlider.value = 250;
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 29 || PlayerPrefs.GetInt("LevelNumber") == 37 || PlayerPrefs.GetInt("LevelNumber") == 41 || PlayerPrefs.GetInt("LevelNumber") == 42 || PlayerPrefs.GetInt("LevelNumber") == 46 || PlayerPrefs.GetInt("LevelNumber") == 50 || PlayerPrefs.GetInt("LevelNumber") == 51)
        {
            playerHealthSlider.maxValue = 300;
            playerHealthSlider.value = 300;
        }
    }
}
