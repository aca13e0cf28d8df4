using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Cycles through a list of objects, activating only the next one on each step and showing its name
/// in a text label.
/// </summary>
public class CameraSwitch : MonoBehaviour
{
    #region Public Variables

    public GameObject[] objects;
    public Text text;

    #endregion

    #region Private Variables

    private int m_CurrentActiveObject;

    #endregion

    #region MonoBehaviour Functions

    private void OnEnable()
    {
        // Shows the current object's name when enabled; the index starts at 0, so objects must not
        // be empty.
        text.text = objects[m_CurrentActiveObject].name;
    }

    #endregion

    #region Public Functions

    public void NextCamera()
    {
        // Wraps to 0 after the last index; for example, with 3 objects, index 2 goes back to 0.
        int l_ToBeNextObjActive = m_CurrentActiveObject + 1 >= objects.Length ? 0 : m_CurrentActiveObject + 1;

        for (int i = 0; i < objects.Length; i++)
        {
            objects[i].SetActive(i == l_ToBeNextObjActive);
        }
        m_CurrentActiveObject = l_ToBeNextObjActive;

        text.text = objects[m_CurrentActiveObject].name;
    }


    #endregion
}
