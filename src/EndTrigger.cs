using UnityEngine;
using UnityEngine.UI;

public class EndTrigger : MonoBehaviour
{
    public GameManager gameManager;  // Game manager

    public Text levelText; // Level number text

    public Timer timer; // Timer

    /// <summary>
    /// Both counters are static, so they survive scene loads and advance once per completed level
    /// until a restart resets them.
    /// </summary>
    static int currentLevel = 0; // Keep track of current level
    static int levelNumber = 0;  // Keep track of the level number


    void OnTriggerEnter()
    {
        // Restart variables when you select level from level select
        if (GlobalControl.instance.restart == true)
        {
            // The reset is done here, on the first trigger after a restart, because the flag set
            // by LevelManager is only checked when a level ends.
            levelNumber = 0;
            currentLevel = 0;
            GlobalControl.instance.restart = false;
        }

        // If player hasn't failed or finished
        if (!gameManager.gameHasEnded && !gameManager.levelComplete)
        {
            CompleteLevel();
            DisplayLevelNumber();
            DisplayEndTime();
            StoreEndTimeInGlobalControl();

        }
    }

    void CompleteLevel()
    { 
        // Complete Level
        gameManager.CompleteLevel();
    }

    void DisplayLevelNumber()
    {
        // Display level number
        levelText.text = levelText.text + ++levelNumber;
    }

    void DisplayEndTime()
    {
        // Display time stopped on level complete
        timer.DisplayTimeWhenLevelComplete();
    }

    void StoreEndTimeInGlobalControl()
    {
        // Store in the global control class to display in the win screen when all levels are complete
        GlobalControl.instance.levelsString[currentLevel] = timer.LevelCompleteTimeString();
        GlobalControl.instance.levelsDouble[currentLevel] = timer.LevelCompleteTimeDouble();
        // currentLevel must stay below the length of both GlobalControl arrays, or the next store
        // goes out of range.
        currentLevel++;
    }

}
