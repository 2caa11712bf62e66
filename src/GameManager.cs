/*
 * Holds static level fields and, when CompleteLevel runs while currentLevel is 1, loads build
 * index 1; this class never changes currentLevel.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static int currentScore;
    public static int highscore;
    public static int unlockedLevel;
    public static int levelToLoad;

    public static int currentLevel = 1;

    public static void CompleteLevel()
    {
        if (currentLevel == 1)
        {
            currentLevel = 1;
            SceneManager.LoadScene(currentLevel);
        }
    }
}
