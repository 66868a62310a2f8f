using UnityEngine;

public class PlayerCollision : MonoBehaviour
{
    public PlayerMovement movement; //  Player movement

    // On collision enter
    void OnCollisionEnter(Collision collisionInfo)
    {
        // If you collide with an obstacle
        if (collisionInfo.collider.tag.Equals("Obstacle"))
        {
            DisableMovementAndEndGameOnCollision(); 
        }
    }


    void DisableMovementAndEndGameOnCollision()
    {
        // Disable movement
        movement.enabled = false;

        // End Game
        FindObjectOfType<GameManager>().EndGame();
    }

}
