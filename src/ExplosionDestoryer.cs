using UnityEngine;

// Destrolys the object when it's leaving the screen
public class ExplosionDestoryer : ObjectPoolDestoryer {
	
	protected ParticleSystem particles;
		
	void Start () {
		particles = GetComponent<ParticleSystem>();
	}

	void Update () {
		// The pooled explosion is deactivated once its particles have stopped playing.
		if (particles.isStopped){
			DestoryObject();
		}
	}
}
