using UnityEngine.SceneManagement;
using UnityEngine;

public class GameManage3 : MonoBehaviour
{
    public static int currentScore;
    public static int highscore;
    public static int unlockedLevel;
    public static int levelToLoad;

    public static int currentLevel = 3;

    public static void CompleteLevel()
    {
        // Loads build index 0, the first level; currentLevel stays 3, so every call loads again.
        if (currentLevel == 3)
        {
            currentLevel = 3;
            SceneManager.LoadScene(0);
        }
    }
}
