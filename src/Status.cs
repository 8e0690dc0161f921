using UnityEngine;
using System.Collections;

/// <summary>
/// A soldier's hit points. Two body hits of 100 bring them to zero; one head hit of 10000 kills.
/// </summary>
public class Status : MonoBehaviour
{
	public int hp = 200;

	public void ApplyDamage(int damage, Vector3 force, int suffix)
	{
		// A dead soldier takes no more damage.
		if(hp <= 0)
		{
			return;
		}
		hp -= damage;
	}
}
