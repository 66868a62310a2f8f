using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour
{

    // Load next level
    public void LoadNextLvl()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    // Restart variables and go to first level
    public void Restart()
    {
        // The flag lets EndTrigger clear its static level counters on the next level end.
        GlobalControl.instance.restart = true; // restart variables

        // Load first level
        SceneManager.LoadScene(0); 
    }


}
