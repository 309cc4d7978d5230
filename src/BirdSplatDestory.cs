/*
 * Returns a pooled bird-splat effect to the pool once both its splat and feather particle systems
 * have stopped, checked every frame.
 */
using UnityEngine;

// Destrolys the object when it's leaving the screen
public class BirdSplatDestory : ObjectPoolDestoryer {

	public GameObject splat;
	public GameObject feathers;

	protected ParticleSystem splatParticles;
	protected ParticleSystem featherParticles;
	
	void Start () {
		splatParticles = splat.GetComponent<ParticleSystem>();
		featherParticles = feathers.GetComponent<ParticleSystem>();
	}

	void Update () {
		if (splatParticles.isStopped && featherParticles.isStopped){
			DestoryObject();
		}
	}
}
