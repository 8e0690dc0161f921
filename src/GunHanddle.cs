using UnityEngine;
using System.Collections;

/// <summary>
/// The player's rifle, on the object with the camera. Game calls Shoot while fire is held and
/// Zoom from the scope button.
/// </summary>
public class GunHanddle : MonoBehaviour
{
	public float fireRate = 0.5f;
	public float normalFOV = 60f;
	public float zoomFOV = 15f;

	private float nextFireTime;
	private bool isZoomed;

	/// <summary>
	/// Fires one bullet along where the player looks, at most one per fireRate seconds.
	/// </summary>
	public void Shoot()
	{
		if(Time.time < nextFireTime)
		{
			return;
		}
		nextFireTime = Time.time + fireRate;

		GameObject bullet = new GameObject("Bullet");
		bullet.transform.position = transform.position;
		bullet.transform.forward = transform.forward;
		bullet.AddComponent<AS_Bullet>();
	}

	public void Zoom()
	{
		isZoomed = !isZoomed;
		GetComponent<Camera>().fieldOfView = isZoomed ? zoomFOV : normalFOV;
	}
}
