/*
 * Switches an enemy from patrolling to its attack AI once the player comes within ZombiActivation
 * units. It also records that switch in the Music and Activated prefs, which Start zeroes when the
 * scene begins.
 */
using System;
using UnityEngine;

[Serializable]
public class CodeActivation : MonoBehaviour
{
    public PatrolingEnemy patrolScript;
    public StaticEnemyAI AIscript;
    public Transform enemy;
    public Transform player;
    public float ZombiActivation;
    public AudioClip music;
    public int counter;

    public CodeActivation()
    {
        ZombiActivation = 10;
    }

    public virtual void Start()
    {
        counter = 0;
        // PlayerPrefs persist between sessions, so zeroing both here stops a switch made in an
        // earlier round from carrying into this one.
        PlayerPrefs.SetInt("Music", 0);
        PlayerPrefs.SetInt("Activated", 0);
    }

    public virtual void Update()
    {
        // Within ZombiActivation units, boundary included, the patrol stops and the attack AI
        // starts. Nothing here switches it back.
        if (Vector3.Distance(player.position, enemy.position) <= ZombiActivation)
        {
            patrolScript.enabled = false;
            AIscript.enabled = true;
            PlayerPrefs.SetInt("Music", 1);
            PlayerPrefs.SetInt("Activated", 1);
        }
    }

    public virtual void Main()
    {
    }
}
