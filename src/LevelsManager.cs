/*
 * Loads scenes in three ways: by a static shared name, by a name passed from a button, or by a
 * level number typed into the input field found in Start.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class LevelsManager : MonoBehaviour
{
    public SceneManager sceneManager;
    /// <summary>
    /// Static, so callers such as startOver set it before calling changeLevel.
    /// </summary>
    public static string levelname;
    public InputField getlevelname;
    int x = 2;
    // Use this for initialization
    void Start()
    {
        getlevelname = FindObjectOfType<InputField>();
    }
    public static void changeLevel()
    {
        SceneManager.LoadScene(levelname);
    }
    public void changeLevel2(string levelname2)
    {
        SceneManager.LoadScene(levelname2);
    }

    public void goToUrl()
    {
        Application.OpenURL("https://games.example/news");
    }
    public void goToNewLevel()
    {
        if (getlevelname.text.Length > 0)
        {
            int getLevel;
            // Accepts only 2 to 10; "7" loads "level7", while "1" or "abc" just logs.
            if (int.TryParse(getlevelname.text, out getLevel) && getLevel > 1 && getLevel < 11)
            {
                SceneManager.LoadScene("level" + getLevel);
            }
            else
            {
                Debug.Log("No Level Found !");
            }

        }


    }
}
