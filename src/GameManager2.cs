/*
 * Each CompleteLevel call loads build index 2, because currentLevel starts at 2 and stays there.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class GameManager2 : MonoBehaviour
{
    public static int currentLevel = 2;

    public static void CompleteLevel()
    {
        if (currentLevel == 2)
        {
            currentLevel = 2;
            SceneManager.LoadScene(currentLevel);
        }
    }
}
