/*
 * Ends the running application through Application.Quit when Quit is called.
 */
using UnityEngine;

public class ExitGame : MonoBehaviour
{

    // Quit Game
    public void Quit()
    {
        Application.Quit();
    }

}
