/*
 * Sends the player back near its recorded start when an Enemy-tagged collider hits it, and calls
 * GameManage3 when it enters a goal-tagged trigger. Start must run first, since spawn and rotat
 * stay at their defaults until it does.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerMovement3 : MonoBehaviour
{
    Vector3 spawn;

    Quaternion rotat;

    public GameObject deathParticles;

    public static int levelToLoad = 3;

    private void Start()
    {
        spawn = transform.position;

        rotat = transform.rotation;
    }

    private void Update()
    {

    }

    private void OnCollisionEnter(Collision other)
    {
        if (other.transform.tag == "Enemy")
        {
            Instantiate(deathParticles, transform.position, rotat);

            // The respawn point is the start shifted 2 along z; a start of (5,0,5) gives (5,0,7).
            transform.position = spawn + new Vector3(0, 0, 2);

            transform.rotation = rotat;

            Instantiate(deathParticles, transform.position + new Vector3(0, -1, -1), Quaternion.identity);

            Instantiate(deathParticles, transform.position + new Vector3(-1, -1, 0), Quaternion.identity);

            Instantiate(deathParticles, transform.position + new Vector3(-1, -1, 1), Quaternion.identity);

        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag == "goal")
        {
            Instantiate(deathParticles, transform.position + new Vector3(-1, -1, 1), Quaternion.identity);

            // GameManage3 loads build index 0, the first scene in the build.
            GameManage3.CompleteLevel();

        }
    }

}
