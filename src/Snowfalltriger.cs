/*
 * Holds a SnowFalling reference and tests each object entering its trigger for the Player tag.
 */
using UnityEngine;

public class Snowfalltriger : MonoBehaviour
{
	public SnowFalling SnowFallinghandler;

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player") {
		}
	}

}
