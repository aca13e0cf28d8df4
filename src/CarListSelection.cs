using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits on the car list: each frame selects the panel nearest the list's horizontal position, where
/// 0 is the first panel and 1 the last. The panels are the list's children.
/// </summary>
public class CarListSelection : MonoBehaviour
{
    ScrollRect scroll;

    void Start()
    {
        scroll = GetComponent<ScrollRect>();
    }

    void Update()
    {
        StaticVariables.selectedPanId = Mathf.RoundToInt(scroll.horizontalNormalizedPosition * (transform.childCount - 1));
    }
}
