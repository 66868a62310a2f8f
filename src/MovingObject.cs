/*
 * Moves this object up and down each frame in 0.1 steps between two whole-number heights, copying
 * x and z from movingObject.
 */
using UnityEngine;

public class MovingObject : MonoBehaviour
{
    public Transform movingObject;

    public int speed;
    public int heightMaxLimit;
    public int heightMinLimit;
    /// <summary>
    /// Starts at 0, replacing the placed height on the first frame.
    /// </summary>
    private float yAxis = 0;
    /// <summary>
    /// Holds heightMaxLimit during the descent to block the rise branch, and is reset at
    /// heightMinLimit to start the next climb.
    /// </summary>
    private float heightRisen = 0;
    private float brake = 0;

    void Update()
    {
        MoveObjectUpAndDown(); 
    }

    void MoveObjectUpAndDown()
    { 
        if(brake % speed == 0)
        {

            // Move object up
            if ((int)yAxis != heightMaxLimit && (int)heightRisen != heightMaxLimit)
            {
                yAxis = yAxis + 0.1f;
                heightRisen = heightRisen + 0.1f;
            }

            // Move object down
            else if ((int)yAxis != heightMinLimit)
            {
                yAxis = yAxis - 0.1f;
            }
            
            // Reset starting point
            else if ((int)yAxis == heightMinLimit)
            {
                heightRisen = 0;
            }

            // Move object
            transform.position = new Vector3(movingObject.transform.position.x, yAxis, movingObject.transform.position.z);
        }

        brake += speed; 
    }

}
