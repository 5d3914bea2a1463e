using UnityEngine;

public class BombTank : MonoBehaviour
{
}
