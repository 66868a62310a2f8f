using UnityEngine;

public class GlobalControl : MonoBehaviour
{
    public static GlobalControl instance; // Create a global instance to be used in whole game

    [HideInInspector]
    public bool restart = false; // bool to know whether to reset variables or not

    /// <summary>
    /// Both arrays start empty and need a length of at least four set in the inspector before
    /// levels are stored.
    /// </summary>
    public string[] levelsString = new string[0]; // Store times of levels as a string
    public double[] levelsDouble = new double[0]; // Store times of levels as a double


    void Awake()
    {
        KeepOneInstanceOfTheObjectThroughoutAllTheScenes(); 
    }

    void KeepOneInstanceOfTheObjectThroughoutAllTheScenes()
    {
        // If the instance is null
        if (instance == null)
        {
            // Don't destroy when loading another scene
            DontDestroyOnLoad(gameObject);

            // Set instance as the global object
            instance = this;
        }
        // If there's already an instance & the instance isn't this
        else if (instance != this)
        {
            // Destroy the game object
            Destroy(gameObject);
        }
    }
}
