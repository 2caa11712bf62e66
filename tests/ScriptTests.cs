/*
 * Tests the three player scripts, Petrol and VelocityScript by sending engine messages by hand,
 * then asserting positions, rotations, bursts and the active scene. Each player gets a particle
 * original with a fresh tag, so Bursts sees only clones made for the latest player, even though
 * the stub's object list is never cleared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The scripts share statics (SceneManager, the GameManagers' currentLevel).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptTests
{
    /// <summary>
    /// Unit length, since 0.36 plus 0.64 is one, and not identity, so a restored rotation can be
    /// told apart from the identity set during the tests.
    /// </summary>
    static readonly Quaternion start = new Quaternion(0, 0.6f, 0, 0.8f);

    /// <summary>
    /// Counts Player calls; Bursts reads its current value, so it sees only the latest player's
    /// clones.
    /// </summary>
    static int levels;

    // A player as the engine sets it up, with a particle original of its own tag.
    static GameObject Player(Type script)
    {
        var player = new GameObject("Player") { transform = { position = new Vector3(1, 2, 3), rotation = start } };
        ((dynamic)player.AddComponent(script)).deathParticles = new GameObject("Particles") { tag = "p" + ++levels };
        player.SendMessage("Start");
        return player;
    }

    // What Instantiate cloned, the original being found first.
    static GameObject[] Bursts() => GameObject.FindGameObjectsWithTag("p" + levels).Skip(1).ToArray();

    [Theory]
    [InlineData(typeof(PlayerMovement))]
    [InlineData(typeof(PlayerMovement2))]
    [InlineData(typeof(PlayerMovement3))]
    public void EnemyHitSendsThePlayerBackWithBursts(Type script)
    {
        var player = Player(script);
        player.transform.position = new Vector3(5, 2, 7);
        player.transform.rotation = Quaternion.identity;

        player.SendMessage("OnCollisionEnter", new Collision(new GameObject("Enemy") { tag = "Enemy" }));

        // Expects the start's x and y with z moved from 3 to 5, not the hit point (5, 2, 7).
        Assert.Equal(new Vector3(1, 2, 5), player.transform.position);
        Assert.Equal(start, player.transform.rotation);
        // Four bursts in creation order: one at the hit point carrying the start rotation, then
        // three at fixed points with identity rotation.
        Assert.Equal(new[] { new Vector3(5, 2, 7), new Vector3(1, 1, 4), new Vector3(0, 1, 5), new Vector3(0, 1, 6) },
            Bursts().Select(b => b.transform.position));
        Assert.Equal(new[] { start, Quaternion.identity, Quaternion.identity, Quaternion.identity },
            Bursts().Select(b => b.transform.rotation));
    }

    [Theory]
    [InlineData(typeof(PlayerMovement), 0, 1)]
    [InlineData(typeof(PlayerMovement2), 1, 2)]
    [InlineData(typeof(PlayerMovement3), 2, 0)]
    public void GoalLoadsTheNextScene(Type script, int scene, int next)
    {
        // The level is played twice, as a second round of the course does.
        for (var round = 0; round < 2; round++)
        {
            SceneManager.LoadScene(scene);

            Player(script).SendMessage("OnTriggerEnter", new GameObject("Goal") { tag = "goal" }.AddComponent<Collider>());

            Assert.Equal(next, SceneManager.GetActiveScene().buildIndex);
            Assert.Equal(new Vector3(0, 1, 4), Assert.Single(Bursts()).transform.position);
        }
    }

    [Theory]
    [InlineData(typeof(PlayerMovement))]
    [InlineData(typeof(PlayerMovement2))]
    [InlineData(typeof(PlayerMovement3))]
    public void UntaggedBodiesChangeNothing(Type script)
    {
        // Five is none of the next indexes in the goal test, so an unchanged index shows no scene
        // was loaded.
        SceneManager.LoadScene(5);
        var player = Player(script);
        var wall = new GameObject("Wall");

        player.SendMessage("OnCollisionEnter", new Collision(wall));
        player.SendMessage("OnTriggerEnter", wall.AddComponent<Collider>());

        Assert.Equal(new Vector3(1, 2, 3), player.transform.position);
        Assert.Empty(Bursts());
        Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void PetrolPatrolsThePointsInTurn()
    {
        // The 9s show that Start moves the enemy onto point A, which stays at the origin.
        var enemy = new GameObject("Enemy") { transform = { position = new Vector3(9, 9, 9) } };
        var petrol = enemy.AddComponent<Petrol>();
        petrol.patrolPoints = new[] { new GameObject("A").transform, new GameObject("B").transform };
        petrol.patrolPoints[1].position = new Vector3(2, 0, 0);
        petrol.moveSpeed = 4;
        Time.deltaTime = 0.25f;

        enemy.SendMessage("Start");
        var path = new List<float> { enemy.transform.position.x };
        for (var frame = 0; frame < 4; frame++)
        {
            enemy.SendMessage("Update");
            path.Add(enemy.transform.position.x);
        }

        // Speed 4 times 0.25 gives one unit a frame: 0 to 1 to 2 reaches B, then the enemy turns
        // back through 1 to 0.
        Assert.Equal(new float[] { 0, 1, 2, 1, 0 }, path);
        Assert.Equal(new Vector3(0, 0, 0), enemy.transform.position);
    }

    [Fact]
    public void VelocityIsTwoDrawsBetweenZeroAndMax()
    {
        var enemy = new GameObject("Enemy");
        var body = enemy.AddComponent<Rigidbody>();
        enemy.AddComponent<VelocityScript>().max = 5;

        enemy.SendMessage("Start");

        // A lower bound of float.Epsilon rules out zero; NotEqual below shows that x and z come
        // from separate draws.
        Assert.InRange(body.velocity.x, float.Epsilon, 5);
        Assert.Equal(0, body.velocity.y);
        Assert.InRange(body.velocity.z, float.Epsilon, 5);
        Assert.NotEqual(body.velocity.x, body.velocity.z);
    }
}
