using UnityEngine;
using System.Collections;

/// <summary>
/// A fired bullet. Along its forward it strikes the nearest collider and hands the hit to that
/// collider's hit zone. Its forward is the push the zones pass on to Status.
/// </summary>
public class AS_Bullet : MonoBehaviour
{
	void Awake()
	{
		RaycastHit hit;
		if(Physics.Raycast(transform.position, transform.forward, out hit) && hit.collider.GetComponent<AS_BulletHiter>())
		{
			hit.collider.GetComponent<AS_BulletHiter>().OnHit(hit, this);
		}
		else
		{
			Destroy(gameObject);
		}
	}
}
