/*
 * Moves the object through patrolPoints in array order at moveSpeed units per second, wrapping
 * from the last point back to the first.
 */
using UnityEngine;

public class Petrol : MonoBehaviour
{

    public Transform[] patrolPoints;

    public float moveSpeed;

    private int currentPoint;


    // Use this for initialization
    void Start()
    {
        // Start needs at least one point, since it snaps to element 0.
        transform.position = patrolPoints[0].position;

        currentPoint = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // MoveTowards returns the target itself once the target is within one step, so this match
        // is reached.
        if (transform.position == patrolPoints[currentPoint].position)
        {
            currentPoint++;
        }

        if (currentPoint >= patrolPoints.Length)
        {
            currentPoint = 0;
        }

        transform.position = Vector3.MoveTowards(transform.position, patrolPoints[currentPoint].position,
            moveSpeed * Time.deltaTime);
    }

}
