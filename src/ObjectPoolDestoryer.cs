using UnityEngine;

// Destrolys the object when it's leaving the screen
public class ObjectPoolDestoryer : MonoBehaviour {

	public float lifeSpan = 10f;

	void OnEnable () {

		// A lifeSpan of zero or less disables the timed return, leaving only the triggers to
		// deactivate the object.
		if (lifeSpan > 0) {
			Invoke ("DestoryObject", lifeSpan);
		}

	}

	public void DestoryObject (){
		gameObject.SetActive (false);
	}

	void OnDisable (){
		// Cancels the pending timer so an early return does not deactivate the object again after
		// it is reused.
		CancelInvoke("DestoryObject");
	}

	/// <summary>
	/// The subclass hook runs before the DestroyPlane check, so it sees every collision first.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col) {
		// Passes along values to trigger function
		triggers(col);

		if( col.tag == "DestroyPlane" ){
			DestoryObject();
		}
	}

	// Trigger over ride function
	public virtual void triggers(Collider2D col) {}
}
