using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part of the five scenes: what Unity's scene files would hold, built in code with the
/// values the inspector would set. The track runs from z = 0 to the end at z = 60, from x = -8 to 8.
/// </summary>
public static class Scenes
{
    // Register the scenes in build order, each level with its obstacles
    public static void Register()
    {
        SceneManager.scenesInBuild = new List<(string, Action)>
        {
            ("Level01", () => BuildLevel(1, new Vector3(4, 1, 45))),
            ("Level02", () => BuildLevel(2, new Vector3(0, 1, 30), new Vector3(-4, 1, 45))),
            ("Level03", () => BuildLevel(3, new Vector3(-5, 1, 20), new Vector3(3, 1, 40))),
            ("Level04", () => BuildLevel(4, new Vector3(2, 1, 25), new Vector3(-5, 1, 45))),
            ("Win", BuildWin)
        };
    }

    static void BuildLevel(int number, params Vector3[] obstacles)
    {
        // Level01 brings the GlobalControl, with the array lengths its comments ask of the inspector
        if (number == 1)
        {
            GlobalControl globalControl = new GameObject("GlobalControl").AddComponent<GlobalControl>();
            globalControl.levelsString = new string[4];
            globalControl.levelsDouble = new double[4];
        }

        // The game manager's object comes first, so the timer updates before the player's first key press
        GameObject manager = new GameObject("GameManager");

        // The player cube, pushed by its movement and stopped by its collision
        GameObject player = new GameObject("Player");
        player.transform.position = new Vector3(0, 1, 0);
        player.AddComponent<Collider>();
        Rigidbody body = player.AddComponent<Rigidbody>();
        body.drag = 2;
        PlayerMovement movement = player.AddComponent<PlayerMovement>();
        movement.rb = body;
        movement.zForce = 2000;
        movement.xForce = 50;
        player.AddComponent<PlayerCollision>().movement = movement;

        // The camera behind and above the player, or in the player in Level04
        CameraFollowPlayer camera = new GameObject("Main Camera").AddComponent<CameraFollowPlayer>();
        camera.player = player.transform;
        camera.offset = new Vector3(0, 2, -5);
        camera.FirstPerson = number == 4;

        // The timer text, and the level-failed text hidden until the level fails
        Text timerText = NewText("Timer", "00:00:00", null);
        Text levelFailedText = NewText("LevelFailed", "Level failed", null);
        levelFailedText.enabled = false;

        // The level-complete panel, inactive until the level is complete
        GameObject levelComplete = new GameObject("LevelComplete");
        levelComplete.SetActive(false);
        Text levelText = NewText("LevelText", "Level ", levelComplete);
        Text endTimeText = NewText("EndTime", "Time: ", levelComplete);

        // The game manager with the timer, and the level manager that the Next button calls
        GameManager gameManager = manager.AddComponent<GameManager>();
        gameManager.levelFailedText = levelFailedText;
        gameManager.levelCompleteUI = levelComplete;
        gameManager.restartDelay = 2;
        Timer timer = manager.AddComponent<Timer>();
        timer.timerText = timerText;
        timer.endTimeText = endTimeText;
        timer.player = movement;
        timer.gameManager = gameManager;
        NewButton("Next", levelComplete, manager.AddComponent<LevelManager>().LoadNextLvl);

        // The obstacles, and in Level01 one beside the centre line that goes up and down
        foreach (Vector3 position in obstacles)
        {
            NewObstacle(position);
        }
        if (number == 1)
        {
            MovingObject movingObject = NewObstacle(new Vector3(-4, 0, 30)).AddComponent<MovingObject>();
            movingObject.movingObject = movingObject.transform;
            movingObject.speed = 1;
            movingObject.heightMaxLimit = 3;
            movingObject.heightMinLimit = 0;
        }

        // The end trigger across the track
        GameObject end = new GameObject("End");
        end.transform.position = new Vector3(0, 1, 60);
        Collider endCollider = end.AddComponent<Collider>();
        endCollider.size = new Vector3(16, 4, 1);
        endCollider.isTrigger = true;
        EndTrigger endTrigger = end.AddComponent<EndTrigger>();
        endTrigger.gameManager = gameManager;
        endTrigger.levelText = levelText;
        endTrigger.timer = timer;
    }

    static void BuildWin()
    {
        // Each level's time and the total, after their labels
        GameObject win = new GameObject("Win");
        AllLevelTimes allLevelTimes = win.AddComponent<AllLevelTimes>();
        allLevelTimes.level1Time = NewText("Level1Time", "Level 1: ", null);
        allLevelTimes.level2Time = NewText("Level2Time", "Level 2: ", null);
        allLevelTimes.level3Time = NewText("Level3Time", "Level 3: ", null);
        allLevelTimes.level4Time = NewText("Level4Time", "Level 4: ", null);
        allLevelTimes.total = NewText("Total", "Total: ", null);

        // The Restart and Quit buttons
        NewButton("Restart", null, win.AddComponent<LevelManager>().Restart);
        NewButton("Quit", null, win.AddComponent<ExitGame>().Quit);
    }

    // An obstacle tagged for PlayerCollision, 2 wide and 2 high
    static GameObject NewObstacle(Vector3 position)
    {
        GameObject obstacle = new GameObject("Obstacle");
        obstacle.tag = "Obstacle";
        obstacle.transform.position = position;
        obstacle.AddComponent<Collider>().size = new Vector3(2, 2, 1);
        return obstacle;
    }

    static Text NewText(string name, string text, GameObject parent)
    {
        Text label = NewChild(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static void NewButton(string name, GameObject parent, Action onClick)
    {
        NewChild(name, parent).AddComponent<Button>().onClick = onClick;
    }

    static GameObject NewChild(string name, GameObject parent)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent?.transform;
        return child;
    }
}
