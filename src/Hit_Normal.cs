/*
 * Hits play audio and run the base handling without dealing damage, then turn on a water
 * fountain's particle renderer when this object's DummyTarget points at FireHydrant1 or
 * FireHydrant2.
 */
using UnityEngine;

public class Hit_Normal : AS_BulletHiter
{
	public DummyTarget waterTarget;
	
	public void Start()
	{
		waterTarget = GetComponent<DummyTarget>();
	}
	
	
	public override void OnHit(RaycastHit hit, AS_Bullet bullet)
	{
		AddAudio(hit.point);

		base.OnHit(hit, bullet);
		
		if(waterTarget.Target.name == "FireHydrant1")
		{
			GameObject.Find("WaterFountain1").GetComponent<ParticleRenderer>().enabled = true;
		}
		
		if(waterTarget.Target.name == "FireHydrant2")
		{
			GameObject.Find("WaterFountain2").GetComponent<ParticleRenderer>().enabled = true;
		}
	}
}
