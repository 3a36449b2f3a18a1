using UnityEngine;

// preset gun shoot point of a shelter
public class ShootPos : MonoBehaviour
{
}
