using System;
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    public Text timerText; // Timer text
    public Text endTimeText; // End time text

    public PlayerMovement player; // Player
    public GameManager gameManager; // Game manager


    private double decreaseTimer; // Used to decrease timer, before first movement

    [HideInInspector]
    public string levelCompleteTimeString; // STore time when level is complete as a string
    [HideInInspector]
    public double levelCompleteTimeDouble; // STore time when level is complete as a double


    void Update()
    {
        // Calculate time
        if (player.startedMoving == false)
        {
            HowMuchToDecreaseTimerUntilFirstMovement(); 
        }

        // Show timer
        if (player.startedMoving == true && !gameManager.gameHasEnded && !gameManager.levelComplete)
        {
            ShowTimer();

            // The end time is saved every frame while the level is running and stops changing once
            // it is complete or failed, so the last value is the finishing time.
            SaveTimeWhenLevelComplete(); 
        }
    }

    /// <summary>
    /// Until the first key press this keeps saving the current time cut down to hundredths, so the
    /// timer begins at zero.
    /// </summary>
    void HowMuchToDecreaseTimerUntilFirstMovement()
    { 
        // Calculate how much to decrease time so time starts from 0 when player clicks w,a,s,d;
        decreaseTimer = Math.Truncate(Time.time * 100) / 100;
    }

    void ShowTimer()
    {
        // Calculate time
        double timerDoubleNumber = Math.Truncate((Time.time - decreaseTimer) * 100) / 100;
        timerText.text = (Math.Floor(timerDoubleNumber / 60) * 10000 + timerDoubleNumber % 60 * 100).ToString("00:00:00");
    }


    void SaveTimeWhenLevelComplete()
    {
        // Calculate end time as a string of minutes, seconds and hundredths
        double endTimeDoubleNumber = Math.Truncate((Time.time - decreaseTimer) * 100) / 100; 
        levelCompleteTimeString = (Math.Floor(endTimeDoubleNumber / 60) * 10000 + endTimeDoubleNumber % 60 * 100).ToString("00:00:00");

        // Calculate end time as a double
        levelCompleteTimeDouble = endTimeDoubleNumber * 100;
    }

    // Get end time as a string
    public string LevelCompleteTimeString()
    {
        // This gives null if the level ended before the timer ever ran.
        return levelCompleteTimeString; 
    }

    // Get end time as a double
    public double LevelCompleteTimeDouble()
    {
        return levelCompleteTimeDouble;
    }

    // Display time when level complete
    public void DisplayTimeWhenLevelComplete()
    {
        endTimeText.text = endTimeText.text + levelCompleteTimeString; 
    }

}
