// Stand-in for Unity's Standard Assets (AutoMoveAndRotate, SmoothFollow, PauseMenu), which no registry serves:
// small working replacements written from the game's calls.
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    /// <summary>Each frame moves and turns its object by the rates times Time.deltaTime, in its own space.</summary>
    public class AutoMoveAndRotate : MonoBehaviour
    {
        public Rate moveUnitsPerSecond = new Rate();
        public Rate rotateDegreesPerSecond = new Rate();

        private void Update()
        {
            transform.Translate(moveUnitsPerSecond.value * Time.deltaTime);
            transform.Rotate(rotateDegreesPerSecond.value * Time.deltaTime);
        }

        public class Rate
        {
            public Vector3 value;
        }
    }

    /// <summary>Keeps the camera behind and above its target.</summary>
    public class SmoothFollow : MonoBehaviour
    {
        public Transform target;
        public float distance = 10f;
        public float height = 5f;

        private void LateUpdate()
        {
            transform.position = target.position - target.rotation * Vector3.forward * distance + Vector3.up * height;
            transform.rotation = target.rotation;
        }
    }
}

/// <summary>Leaves the pause menu and sets time running again.</summary>
public class PauseMenu : MonoBehaviour
{
    public void MenuOff()
    {
        Time.timeScale = 1f;
    }
}
