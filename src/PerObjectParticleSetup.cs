using UnityEngine;
using System;

[Serializable]
public class PerObjectParticleSetup : MonoBehaviour
{
	public bool		deleteOnLow;
	public bool		deleteOnStandard;
	public bool		deleteOnHigh;

	//Destroy object if the current particle quality is one it has been set to be deleted on.
	public void Start()
	{
		if (Engine.options.particles == ENGINELEVEL.LOW && deleteOnLow)
			{Destroy(gameObject);}
		else if (Engine.options.particles == ENGINELEVEL.STANDARD && deleteOnStandard)
			{Destroy(gameObject);}
		else if (Engine.options.particles == ENGINELEVEL.HIGH && deleteOnHigh)
			{Destroy(gameObject);}
	}
}
