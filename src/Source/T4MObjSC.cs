/*
 * Declares a MonoBehaviour with no members, so adding it to an object adds no behavior.
 */
using UnityEngine;

public class T4MObjSC : MonoBehaviour
{
}
