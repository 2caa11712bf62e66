// Plays the engine's part through the stand-in: builds each level in build order, calls Start and
// Update, sends the enemy's hit and the goal's trigger, and prints what the scripts computed.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

var levels = new[] { typeof(PlayerMovement), typeof(PlayerMovement2), typeof(PlayerMovement3) };
Time.deltaTime = 0.5f;
for (var scene = 0; scene < levels.Length; scene++)
{
    SceneManager.LoadScene(scene);
    var player = new GameObject("Player") { transform = { position = new Vector3(0, 1, 0) } };
    var particles = new GameObject("Particles") { tag = "particles" + scene };
    ((dynamic)player.AddComponent(levels[scene])).deathParticles = particles;
    var enemy = new GameObject("Enemy") { tag = "Enemy" };
    var petrol = enemy.AddComponent<Petrol>();
    petrol.patrolPoints = new[] { new GameObject("A").transform, new GameObject("B").transform };
    petrol.patrolPoints[0].position = new Vector3(4, 1, 0);
    petrol.patrolPoints[1].position = new Vector3(4, 1, 6);
    petrol.moveSpeed = 3;
    var body = enemy.AddComponent<Rigidbody>();
    enemy.AddComponent<VelocityScript>().max = 10;
    var goal = new GameObject("Goal") { tag = "goal" }.AddComponent<Collider>();

    player.SendMessage("Start");
    enemy.SendMessage("Start");
    for (var frame = 0; frame < 5; frame++)
    {
        player.SendMessage("Update");
        enemy.SendMessage("Update");
    }
    Console.WriteLine($"Level {scene + 1}: enemy velocity {body.velocity}, after 5 frames at {enemy.transform.position}");

    // The player walks into the enemy, then into the goal.
    player.transform.position = enemy.transform.position;
    player.SendMessage("OnCollisionEnter", new Collision(enemy));
    Console.WriteLine($"  hit: player back at {player.transform.position}, bursts at " +
        string.Join(" ", GameObject.FindGameObjectsWithTag(particles.tag).Skip(1).Select(b => b.transform.position)));
    player.SendMessage("OnTriggerEnter", goal);
    Console.WriteLine($"  goal: burst at {GameObject.FindGameObjectsWithTag(particles.tag).Last().transform.position}, " +
        $"scene {SceneManager.GetActiveScene().buildIndex} loaded");
}
