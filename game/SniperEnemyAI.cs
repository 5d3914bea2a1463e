using System;
using UnityEngine;

/// <summary>
/// The sniper: StaticEnemyAI's attack from a longer range, raising the second blood flash.
/// </summary>
[Serializable]
public class SniperEnemyAI : StaticEnemyAI
{
    [NonSerialized]
    public static bool isDrawBloodTexture1;

    public SniperEnemyAI()
    {
        range = 40;
    }

    public override void DrawBlood()
    {
        isDrawBloodTexture1 = true;
    }
}
