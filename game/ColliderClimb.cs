using UnityEngine;

public class ColliderClimb : MonoBehaviour
{
}
