/*
 * Lets UI events load a scene by name, after first turning off the pause menu, or open a URL
 * through the platform's handler.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneAndURLLoader : MonoBehaviour
{
    #region Private Variables

    private PauseMenu m_PauseMenu;

    #endregion

    #region MonoBehaviour Functions

    private void Awake()
    {
        // PauseMenu is looked up once, on this object or a child, so it must be present when Awake
        // runs.
        m_PauseMenu = GetComponentInChildren<PauseMenu>();
    }

    #endregion

    #region Public Functions

    public void SceneLoad(string sceneName)
    {
        m_PauseMenu.MenuOff();

        SceneManager.LoadScene(sceneName);
    }

    public void LoadURL(string url)
    {
        Application.OpenURL(url);
    }


    #endregion
}
