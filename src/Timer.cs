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
    public string levelCompleteTimeString; // Store time when level is complete as a string
    [HideInInspector]
    public double levelCompleteTimeDouble; // Store time when level is complete as a double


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
        timerText.text = MinutesSecondsHundredths(timerDoubleNumber * 100);
    }


    void SaveTimeWhenLevelComplete()
    {
        // Calculate end time as a string
        double endTimeDoubleNumber = Math.Truncate((Time.time - decreaseTimer) * 100) / 100; 
        levelCompleteTimeString = MinutesSecondsHundredths(endTimeDoubleNumber * 100);

        // Calculate end time as a double
        levelCompleteTimeDouble = endTimeDoubleNumber * 100;
    }

    // Show hundredths of a second as minutes, seconds and hundredths
    public static string MinutesSecondsHundredths(double hundredths)
    {
        return (Math.Floor(hundredths / 6000) * 10000 + hundredths % 6000).ToString("00:00:00");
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
