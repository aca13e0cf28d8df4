using UnityEngine;

namespace UnityStandardAssets.Utility
{
    /// <summary>
    /// Chases the player: moves straight toward the Player-tagged car at speed. Stopcars switches it
    /// off when the level is won.
    /// </summary>
    public class PoliceCar : MonoBehaviour {
        public float speed;

        private Transform target;

        void Start()
        {
            target = GameObject.FindGameObjectWithTag("Player").transform;
        }

        void Update()
        {
            transform.position = Vector3.MoveTowards(transform.position, target.position, speed * Time.deltaTime);
        }
    }
}
