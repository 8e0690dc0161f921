/*
 * Moves the object straight toward destination at speed units a second while moving is on;
 * StartMove also plays the walk clip, Stop halts without changing the clip, and PlayIdle changes
 * the clip without halting.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Walks a soldier toward its destination. Game restarts it through SendMessage("StartMove").
/// </summary>
public class iMove : MonoBehaviour
{
	public Vector3 destination;
	public float speed = 0.5f;
	public string idleClip = "Idle";
	public string walkClip = "Walk";

	private bool isMoving;

	void Start()
	{
		StartMove();
	}

	void Update()
	{
		if(isMoving)
		{
			transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
		}
	}

	public void StartMove()
	{
		isMoving = true;
		GetComponent<Animation>().Play(walkClip);
	}

	public void Stop()
	{
		isMoving = false;
	}

	public void PlayIdle()
	{
		GetComponent<Animation>().Play(idleClip);
	}
}
