using System;
using UnityEngine;

/// <summary>
/// The zombie's attack from where it stands: while enabled and the player is within range, it
/// faces the player and hits once a second, lowering pHealth by damage and raising the blood flash.
/// </summary>
[Serializable]
public class StaticEnemyAI : MonoBehaviour
{
    public Transform player;
    public float range;
    public float damage;
    private float hitDelay;
    [NonSerialized]
    public static bool isDrawBloodTexture;

    public StaticEnemyAI()
    {
        range = 5;
        damage = 50;
    }

    public virtual void Update()
    {
        hitDelay -= Time.deltaTime;
        if (Vector3.Distance(transform.position, player.position) <= range)
        {
            transform.rotation = Quaternion.LookRotation(player.position - transform.position);
            if (hitDelay <= 0)
            {
                hitDelay = 1;
                PlayerPrefs.SetFloat("pHealth", PlayerPrefs.GetFloat("pHealth") - damage);
                DrawBlood();
            }
        }
    }

    public virtual void DrawBlood()
    {
        isDrawBloodTexture = true;
    }
}
