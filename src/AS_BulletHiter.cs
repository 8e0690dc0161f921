using UnityEngine;
using System.Collections;

/// <summary>
/// Base of the hit zones. A bullet hands its hit to the zone on the collider it struck.
/// </summary>
public class AS_BulletHiter : MonoBehaviour
{
	/// <summary>
	/// The object this zone belongs to: the soldier, for a head zone.
	/// </summary>
	public GameObject RootObject;
	public AudioClip hitSound;

	public void AddAudio(Vector3 point)
	{
		AudioSource.PlayClipAtPoint(hitSound, point);
	}

	/// <summary>
	/// What every hit does: the bullet stops here.
	/// </summary>
	public virtual void OnHit(RaycastHit hit, AS_Bullet bullet)
	{
		Destroy(bullet.gameObject);
	}
}
