/*
 * Puts this particle system's renderer on the named sorting layer at start.
 */
using UnityEngine;

public class ParticalLayer : MonoBehaviour
{

	public string layer;

	void Start()
	{
		particleSystem.renderer.sortingLayerName = layer;
	}
}
