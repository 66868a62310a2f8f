using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class GameManager : MonoBehaviour
{

    public Text levelFailedText; // Level failed text

    public GameObject levelCompleteUI; // Level complete UI

    [HideInInspector]
    public bool gameHasEnded = false; // Bool for when the level has ended
    [HideInInspector]
    public bool levelComplete = false; // Bool for when the player completes the level

    /// <summary>
    /// The inspector limits this delay to between 0 and 10 seconds.
    /// </summary>
    [Range(0f, 10f)]
    public float restartDelay; // Float for time until restart


    // Complete the level and display level complete text
    public void CompleteLevel()
    {
        CompleteLevelAndDisplayLevelCompleteText();
    }

    // End game, display failed text and restart the level
    public void EndGame()
    {
        EndGameAndDisplayEndTextAndRestartLevel();
    }



    // Restart 
    void Restart()
    {
        RestartScene();
    }




    // Complete level and display level complete text
    void CompleteLevelAndDisplayLevelCompleteText()
    {
        // The flag makes completion happen once, even if it is called again.
        if (!levelComplete)
        {
            // Level is complete
            levelComplete = true;

            // Enable level complete UI
            levelCompleteUI.SetActive(true);
        }
    }

    // End game, display level fail text then restart level
    void EndGameAndDisplayEndTextAndRestartLevel()
    {
        // Repeated failures in the same level do nothing once the first one has scheduled the
        // restart, and so does a failure after the level is complete.
        if (!gameHasEnded && !levelComplete)
        {
            // Game has ended
            gameHasEnded = true;

            // Enable level failed text
            levelFailedText.enabled = true;

            // Invoke restart function after x seconds
            Invoke("Restart", restartDelay);
        }
    }


    void RestartScene()
    {
        // Reloading the scene by name gives fresh copies of every object in the level, so both
        // flags return to false.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

}
