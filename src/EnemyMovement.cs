/*
 * Each frame, points this object's NavMeshAgent at my_player's current position.
 */
using UnityEngine;

public class EnemyMovement : MonoBehaviour {

	public Transform my_player;

	void Update()
	{
		GetComponent<NavMeshAgent>().destination = my_player.position;
	}
}
