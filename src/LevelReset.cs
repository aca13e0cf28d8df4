using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Reloads the first of the currently loaded scenes whenever the object carrying this component is
/// clicked.
/// </summary>
public class LevelReset : MonoBehaviour, IPointerClickHandler
{
    public void OnPointerClick(PointerEventData data)
    {
       SceneManager.LoadScene(SceneManager.GetSceneAt(0).name);
    }

    void Update()
    {
       
    }
}
