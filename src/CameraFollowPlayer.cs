using UnityEngine;

public class CameraFollowPlayer : MonoBehaviour
{

    public Transform player;

    // Offset to set the position of the camera relative to the player
    public Vector3 offset;

    // Bool to select the type of camera
    public bool FirstPerson = false;


    /// <summary>
    /// The camera position is recomputed every frame from the player, so it never drifts from the
    /// player.
    /// </summary>
    void Update()
    {
        // If First person is enabled
        if(FirstPerson == true)
        {
            MakeCameraFirstPerson(); 
        }

        // else
        else
        {
            MakeCameraThirdPerson(); 
        }
    }

    void MakeCameraFirstPerson()
    {
        // First person puts the camera exactly at the player's position and ignores the offset.
        transform.position = player.position; 
    }

    void MakeCameraThirdPerson()
    {
        // Set position as the position of the player with the added offset
        transform.position = player.position + offset;
    }


}
