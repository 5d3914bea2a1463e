using UnityEngine;

public class BombTank2 : MonoBehaviour
{
}
