using UnityEngine;

namespace UnityStandardAssets.Utility
{
    /// <summary>
    /// Comes at the player from ahead, driving along -x at speed. Stopcars switches it off when the
    /// level is won.
    /// </summary>
    public class PoliceCarFrontAttack : MonoBehaviour {
        public float speed;

        void Update()
        {
            transform.position -= Vector3.right * speed * Time.deltaTime;
        }
    }
}
