using UnityEngine;

public class SetParent : MonoBehaviour {

	public string parentObj;

	// Use this for initialization
	void Start () {
		// Fails if no object carries the parentObj tag.
		transform.parent = GameObject.FindGameObjectWithTag(parentObj).transform;
	}
}
