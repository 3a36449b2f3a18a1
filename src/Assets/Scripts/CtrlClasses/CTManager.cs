/*
 * Tracks the colliders now inside this trigger, adding each on enter and removing it on exit.
 */
using System.Collections.Generic;
using UnityEngine;

// 伤害碰撞体上的碰撞记录
public class CTManager : MonoBehaviour
{
	public List<Collider> contacts = new List<Collider>();

	void OnTriggerEnter(Collider other)
	{
		contacts.Add(other);
	}

	void OnTriggerExit(Collider other)
	{
		contacts.Remove(other);
	}
}
