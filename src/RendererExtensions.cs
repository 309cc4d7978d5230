/*
 * Tests a renderer's bounding box against a camera's view frustum; the looping scroller uses it to
 * tell when a piece is fully off screen.
 */
using UnityEngine;

//Controls the visibility of the bacground relative to itself on the player screen 
public static class RendererExtensions
{
	// returns true if our renderer is being excersized by the camera
	public static bool IsVisibleFrom(this Renderer renderer, Camera camera)
	{
		Plane[] planes = GeometryUtility.CalculateFrustumPlanes(camera);
		return GeometryUtility.TestPlanesAABB(planes, renderer.bounds);
	}
}
