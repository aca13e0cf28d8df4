namespace UnityStandardAssets.Utility
{
    using UnityEngine;
    using UnityEngine.UI;
    public class Player : MonoBehaviour
    {
        public Slider healthSlider;                   
        public Slider distanceSlider;
        public Text distanceText;
        public Text healthText;
        public AudioSource hitSound, powerUpSound,levelFailSOund;
        public float distance;
        public float speed = 10f;
        public GameObject leftSkid, rightSkid;
        float soundCounter;
        public GameObject damage;
        float timer;
        public GameObject healthEffect;
        float detectchange, detectSound;
        bool GetTimerEnd;
        float getTimer;
        bool once,dontVibrate,moreCollision;
        bool powerOnce, powerTwice;
        float refillTarget;
        int counter;
        public Material reddishMaterial, yellowishMaterial, greyMaterail, brownishMaterial;
        public AudioSource skidSound;
        public GameObject envFarm;
        public Transform target;
        void Start()
        {
            target = GameObject.FindGameObjectWithTag("FinishLine").transform;
            distanceSlider.maxValue = Vector3.Distance(target.position, transform.position);
            distanceSlider.value = (int)distanceSlider.maxValue;
            distanceText.text = distanceSlider.maxValue + "m";
            soundCounter = 0;
            detectchange = transform.position.z;
            detectSound = transform.position.z;
            GetTimerEnd = false;
            dontVibrate = false;
            once = false;
            powerOnce = false;
            powerTwice = false;
            moreCollision = false;
            if ((PlayerPrefs.GetInt("LevelNumber") >= 0 && PlayerPrefs.GetInt("LevelNumber") <= 3) ||
                   (PlayerPrefs.GetInt("LevelNumber") >= 16 && PlayerPrefs.GetInt("LevelNumber") <= 17) ||
                   PlayerPrefs.GetInt("LevelNumber") == 24 || PlayerPrefs.GetInt("LevelNumber") == 31 ||
                   PlayerPrefs.GetInt("LevelNumber") == 32 || PlayerPrefs.GetInt("LevelNumber") == 33 ||
                   PlayerPrefs.GetInt("LevelNumber") == 33 || PlayerPrefs.GetInt("LevelNumber") == 40 ||
                   PlayerPrefs.GetInt("LevelNumber") == 42 || PlayerPrefs.GetInt("LevelNumber") == 48 ||
                   PlayerPrefs.GetInt("LevelNumber") == 51)
            {
                leftSkid.GetComponent<TrailRenderer>().material = greyMaterail;
                rightSkid.GetComponentInChildren<TrailRenderer>().material = greyMaterail;
            }
            else if ((PlayerPrefs.GetInt("LevelNumber") >= 4 && PlayerPrefs.GetInt("LevelNumber") <= 7)
                || (PlayerPrefs.GetInt("LevelNumber") == 18 || PlayerPrefs.GetInt("LevelNumber") == 19 ||
                   PlayerPrefs.GetInt("LevelNumber") == 25 || PlayerPrefs.GetInt("LevelNumber") == 30 ||
                   PlayerPrefs.GetInt("LevelNumber") == 36 || PlayerPrefs.GetInt("LevelNumber") == 37 ||
                   PlayerPrefs.GetInt("LevelNumber") == 43 ||
                   PlayerPrefs.GetInt("LevelNumber") == 47))
            {
                leftSkid.GetComponent<TrailRenderer>().material = yellowishMaterial;
                rightSkid.GetComponentInChildren<TrailRenderer>().material = yellowishMaterial;
            }
            else if ((PlayerPrefs.GetInt("LevelNumber") >= 8 && PlayerPrefs.GetInt("LevelNumber") <= 11) ||
                    (PlayerPrefs.GetInt("LevelNumber") == 20 || PlayerPrefs.GetInt("LevelNumber") == 21 ||
                   PlayerPrefs.GetInt("LevelNumber") == 26 || PlayerPrefs.GetInt("LevelNumber") == 29 ||
                   PlayerPrefs.GetInt("LevelNumber") == 34 || PlayerPrefs.GetInt("LevelNumber") == 35 ||
                   PlayerPrefs.GetInt("LevelNumber") == 41 || PlayerPrefs.GetInt("LevelNumber") == 45 ||
                   PlayerPrefs.GetInt("LevelNumber") == 49))
            {
                leftSkid.GetComponent<TrailRenderer>().material = reddishMaterial;
                rightSkid.GetComponentInChildren<TrailRenderer>().material = reddishMaterial;
            }
            else if ((PlayerPrefs.GetInt("LevelNumber") >= 12 && PlayerPrefs.GetInt("LevelNumber") <= 15) ||
                     (PlayerPrefs.GetInt("LevelNumber") == 22 || PlayerPrefs.GetInt("LevelNumber") == 23 ||
                     PlayerPrefs.GetInt("LevelNumber") == 27 || PlayerPrefs.GetInt("LevelNumber") == 28 ||
                     PlayerPrefs.GetInt("LevelNumber") == 38 || PlayerPrefs.GetInt("LevelNumber") == 39 ||
                     PlayerPrefs.GetInt("LevelNumber") == 44 || PlayerPrefs.GetInt("LevelNumber") == 46 ||
                     PlayerPrefs.GetInt("LevelNumber") == 50))
            {
                leftSkid.GetComponent<TrailRenderer>().material = brownishMaterial;
                rightSkid.GetComponentInChildren<TrailRenderer>().material = brownishMaterial;
            }
            GameObject[] dustEffect = GameObject.FindGameObjectsWithTag("DustParticles");
            if(envFarm.activeInHierarchy)
            {
                for(int i=0;i< dustEffect.Length;i++)
                {
                    dustEffect[i].SetActive(true);
                }
            }
            else
            {
                for (int i = 0; i < dustEffect.Length; i++)
                {
                    dustEffect[i].SetActive(false);
                }
            }
        }
        private void Update()
        {
            if ((detectchange - transform.position.z) != 0)
            {
                detectchange = transform.position.z;
                leftSkid.SetActive(true);
                rightSkid.SetActive(true);
            }
            else
            {
                leftSkid.SetActive(false);
                rightSkid.SetActive(false);
            }
            if (transform.position.z - detectSound >= 10 || transform.position.z - detectSound <= -10)
            {
                skidSound.Play();
                detectSound = transform.position.z;
            }
            if (powerOnce || powerTwice)
            {
                if (refillTarget == healthSlider.value)
                {
                    powerOnce = false;
                    powerTwice = false;
                    healthText.text = healthSlider.value / (healthSlider.maxValue / 100) + "%";
                }
                else
                {
                    healthSlider.value += 2.5f;
                    healthText.text = healthSlider.value / (healthSlider.maxValue / 100) + "%";      
                }
                if (healthSlider.value <= (healthSlider.maxValue / 2))
                {
                    damage.SetActive(true);
                }
                else
                {
                    damage.SetActive(false);
                }
            }
            if (StaticVariables.levelcompleted && dontVibrate == false)
            {
                dontVibrate = true;
            }
        }
        private void FixedUpdate()
        {
            distanceSlider.value = Vector3.Distance(target.position, transform.position);
            if (StaticVariables.started)
            {
                distanceText.text = distanceSlider.value + "m";
            }
            if (healthSlider.value <= 0)
            {
                Debug.Log("here");
                StaticVariables.levelFailed = true;
            }
        }
        public void PlayerRotation(float horizontal, float vertical)
        {
            transform.Translate(horizontal * speed, 0, 0);
            transform.Translate(0, 0, vertical * speed*1.5f);
            Vector3 position = transform.position;
            position.z = Mathf.Clamp(transform.position.z, -25, 25);
            transform.position = position;
        }
        void OnCollisionEnter(Collision collision)
        {
            if (collision.gameObject.tag == "Enemies")
            {
                collision.gameObject.GetComponentInChildren<AutoMoveAndRotate>().rotateDegreesPerSecond.value =new Vector3(0, 50, 0);
                if (dontVibrate == false)
                {
                    healthSlider.value -= 50;
#if UNITY_IOS || UNITY_ANDROID
                    Handheld.Vibrate();
#endif
                    hitSound.Play();
                    healthText.text = (healthSlider.value / (healthSlider.maxValue / 100)) + "%";
                    if (healthSlider.value <= (healthSlider.maxValue / 2))
                    {
                        damage.SetActive(true);
                    }
                    else
                    {
                        damage.SetActive(false);
                    }
                }
            }
            if (healthSlider.value <= 0 && moreCollision == false)
            {
                healthText.text = "0";
                StaticVariables.levelFailed = true;
                collision.gameObject.SetActive(false);
                moreCollision = true;
                levelFailSOund.Play();
                GetComponentInChildren<BoxCollider>().enabled = false;
                GetComponentInChildren<Rigidbody>().useGravity = false;
            }
        }
        private void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.tag == "PowerUp")
            {
                Instantiate(healthEffect,other.transform.position,other.transform.rotation);
                counter++;
                powerUpSound.Play();
                other.gameObject.SetActive(false);
                if (counter ==1 || counter ==2)
                {
                    if (healthSlider.value != healthSlider.maxValue)
                    {
                        refillTarget = Mathf.Min(healthSlider.value + 50, healthSlider.maxValue);
                        powerOnce = true;
                        powerTwice = true;
                    }
                }
            }
        }
        public void ShowTextValue()
        {
            healthText.text = healthSlider.value / (healthSlider.maxValue / 100) + "%";
        }
    }
}
