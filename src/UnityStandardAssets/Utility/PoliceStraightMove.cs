using UnityEngine;

namespace UnityStandardAssets.Utility
{
    /// <summary>
    /// Drives straight on along +x at speed. Stopcars switches it off when the level is won.
    /// </summary>
    public class PoliceStraightMove : MonoBehaviour {
        public float speed;

        void Update()
        {
            transform.position += Vector3.right * speed * Time.deltaTime;
        }
    }
}
