/*
 * Marks a cover object with its type, a hasEnemy flag and preset shooting positions.
 */
using System.Collections.Generic;
using UnityEngine;

public class Shelter : MonoBehaviour
{
    public ShelterType shelterType;
    [HideInInspector]
    public bool hasEnemy;
    public float radio = 1;
    //preset gun shoot point;
    public List<ShootPos> listPoss = new List<ShootPos>();
}
