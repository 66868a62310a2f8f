using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// The host's part of the engine: starts the game, holds keys for frames, clicks buttons and
/// tells in one line what the screen shows.
/// </summary>
public static class Host
{
    // Register the scenes in build order and load scene 0
    public static void Start()
    {
        Scenes.Register();
        SceneManager.LoadScene(0);
        Engine.RunFrame();
    }

    // Carry out one input line ("wd 30", "- 10", "next", "restart" or "quit") and tell what the screen shows
    public static string Play(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 2 && int.TryParse(words[1], out int frames))
        {
            Hold(words[0], frames);
        }
        else if (words.Length != 1 || !Click(words[0]))
        {
            return $"{line.Trim()} is not there";
        }
        return Screen();
    }

    // Hold the keys named by letters, or none for "-", for that many frames
    public static void Hold(string keys, int frames)
    {
        Input.heldKeys.UnionWith(keys.Where(char.IsLetter).Select(key => key.ToString()));
        for (int frame = 0; frame < frames && Application.isPlaying; frame++)
        {
            Engine.RunFrame();
        }
        Input.heldKeys.Clear();
    }

    // Click the named button where it is on screen, and let the frame run that handles the click
    public static bool Click(string name)
    {
        Button button = Object.FindObjectsOfType<Button>().FirstOrDefault(found => found.gameObject.name.Equals(name, StringComparison.OrdinalIgnoreCase));
        if (button == null)
        {
            return false;
        }
        button.onClick();
        Engine.RunFrame();
        return true;
    }

    // The scene's name, the player's and the camera's positions, and every visible text
    public static string Screen()
    {
        Rigidbody player = Object.FindObjectOfType<Rigidbody>();
        CameraFollowPlayer camera = Object.FindObjectOfType<CameraFollowPlayer>();
        return string.Join(" | ", new[]
        {
            SceneManager.GetActiveScene().name,
            player == null ? null : $"player {player.position}",
            camera == null ? null : $"camera {camera.transform.position}"
        }
        .Concat(Object.FindObjectsOfType<Text>().Where(text => text.enabled).Select(text => text.text))
        .Where(part => part != null));
    }
}
