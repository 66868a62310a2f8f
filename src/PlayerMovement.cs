using UnityEngine;

public class PlayerMovement : MonoBehaviour
{

    public Rigidbody rb; //  Player rigidbody
    public float zForce; // Forward force
    public float xForce; // force to move left or right
    private bool moveRight = false;
    private bool moveLeft = false;
    private bool moveForward = false;
    private bool moveBackwards = false;
    [HideInInspector]
    public bool startedMoving = false;


    // Forces are applied here
    void FixedUpdate()
    {
        MovePlayerForward();
        MovePlayerBackwards();
        MovePlayerLeft();
        MovePlayerRight();
        EndGameIfPlayerFallsDown();
    }

    // if key is pressed then it moves a bit in milliseconds
    void Update()
    {
        // Keys are read in Update because FixedUpdate can skip frames, and the flags carry each
        // key's state into the next physics step.
        FixPlayerRotationOnYAxis();
        IfPlayerPressesWKey(); 
        IfPlayerPressesSKey();
        IfPlayerPressesAKey();
        IfPlayerPressesDKey();

    }

    // Move player forward
    void MovePlayerForward()
    {
        if (moveForward)
        {
            // zForce is scaled by the physics step, so forward speed stays the same whatever the
            // fixed timestep is.
            rb.AddForce(0, 0, zForce * Time.deltaTime);
        }
    }

    // Move player backward
    void MovePlayerBackwards()
    {
        if (moveBackwards)
        {
            rb.AddForce(0, 0, -zForce * Time.deltaTime);
        }
    }

    // Move player left
    void MovePlayerLeft()
    {
        if (moveLeft)
        {
            // VelocityChange ignores mass, so sideways response does not depend on the Rigidbody
            // mass.
            rb.AddForce(-xForce * Time.deltaTime, 0, 0, ForceMode.VelocityChange);
        }
    }

    // Move player right
    void MovePlayerRight()
    {
        if (moveRight)
        {
            rb.AddForce(xForce * Time.deltaTime, 0, 0, ForceMode.VelocityChange);
        }
    }

    // End game when player falls into the void
    void EndGameIfPlayerFallsDown()
    {
        // If player position on x axis is greater than 8 or less than -8
        if (rb.position.x <= -8 | rb.position.x >= 8)
        {
            // End Game
            FindObjectOfType<GameManager>().EndGame();
        }
    }

    // Fix player rotation on Y axis
    void FixPlayerRotationOnYAxis()
    {
        // Get player rotation
        Vector3 angles = transform.rotation.eulerAngles;
        // Change player rotation on Y axis
        angles.y = 0;
        transform.rotation = Quaternion.Euler(angles);
    }

    void IfPlayerPressesWKey()
    {
        // If key pressed is W move forward
        if (Input.GetKey("w"))
        {
            moveForward = true;
            // Any one of the four keys sets startedMoving, which starts the level timer, and
            // nothing here sets it back to false.
            startedMoving = true;
        }
        else
        {
            moveForward = false;
        }
    }

    void IfPlayerPressesSKey()
    {
        // If key pressed is S move backward
        if (Input.GetKey("s"))
        {
            moveBackwards = true;
            startedMoving = true;
        }
        else
        {
            moveBackwards = false;
        }
    }

    void IfPlayerPressesAKey()
    {
        // If key pressed is A move left
        if (Input.GetKey("a"))
        {
            moveLeft = true;
            startedMoving = true;
        }
        else
        {
            moveLeft = false;
        }
    }

    void IfPlayerPressesDKey()
    {
        // If key pressed is D move right
        if (Input.GetKey("d"))
        {
            moveRight = true;
            startedMoving = true;
        }
        else
        {
            moveRight = false;
        }
    }

}
