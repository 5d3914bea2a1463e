using System;
using UnityEngine;

/// <summary>
/// The player's gun: a full magazine at Start, and each fire (left mouse) spends one round while
/// any is left.
/// </summary>
[Serializable]
public class GunJS : MonoBehaviour
{
    [NonSerialized]
    public static int bulletCount;
    [NonSerialized]
    public static int bulletCapacity = 30;

    public virtual void Start()
    {
        bulletCount = bulletCapacity;
    }

    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Mouse0) && bulletCount > 0)
        {
            bulletCount--;
        }
    }
}
