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
        // Only acts while currentLevel is 3; once it is set to 0, later calls load nothing.
        if (currentLevel == 3)
        {
            currentLevel = 0;
            SceneManager.LoadScene(currentLevel);
        }
    }
}
