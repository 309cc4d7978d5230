/*
 * Moves the object each frame along direction, either through the shared speed modifier or at
 * speed units per second. With isLooping, rendered children are kept in a list sorted by x. Once
 * the leftmost has passed the camera and left its view, it moves just past the rightmost and goes
 * to the end of the list, so the strip repeats endlessly.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;


public class Scrolling : MonoBehaviour
{
	public Vector2 speed = new Vector2(10, 10);	// Move speed of scroller
	public Vector2 direction = new Vector2(-1, 0);// Direction of movement

	public bool isLinkedToCamera = false;
	public bool isLooping = false;

	public bool useSpeedMod = false;

	private List<Transform> backgroundPart;
	void Start()
	{
		if (isLooping)
		{
			backgroundPart = new List<Transform>();
			for (int i = 0; i < transform.childCount; i++)
			{
				Transform child = transform.GetChild(i);

				// Only children with a renderer are kept, since their bounds set the spacing.
				if (child.renderer != null)
				{
					backgroundPart.Add(child);
				}
			}
			//sort backgroundPart
			backgroundPart = backgroundPart.OrderBy(t => t.position.x).ToList();
		}
	}

	void Update()
	{
		//Movement
		if (useSpeedMod)
		{
			// Uses only speed.x and direction.x, and applies no Time.deltaTime here.
			transform.Translate(Vector2.right * Tools.current.SpeedMod(speed.x) * direction.x);
		}
		else
		{
			Vector3 movement = new Vector3(speed.x * direction.x, speed.y * direction.y, 0);
			movement *= Time.deltaTime;
			transform.Translate(movement);
		}

		// if the object is looping
		// manipulate the background position
		// by putting the background at the end
		// making a seemless loop!
		if (isLooping)
		{
			// get the first object
			// the list is ordered from left (x position) to right
			Transform firstChild = backgroundPart.FirstOrDefault();

			// Null when no child had a renderer, so nothing loops.
			if (firstChild != null)
			{
				// check if the child is already left of the camera
				// we test for the renderer, because now the object is passed he camera and not visible
				if (firstChild.position.x < Camera.main.transform.position.x)
				{
					// we test if the child is completely out of the camera
					if (!firstChild.renderer.IsVisibleFrom(Camera.main))
					{
						// get the last child position
						Transform lastChild = backgroundPart.LastOrDefault();
						Vector3 lastPosition = lastChild.transform.position;
						// The full width of the last piece; if it sits at x = 20 and is 10 wide,
						// the recycled piece goes to x = 30.
						Vector3 lastSize = (lastChild.renderer.bounds.max - lastChild.renderer.bounds.min);

						// set the position of the recyled one to the end
						firstChild.position = new Vector3(lastPosition.x + lastSize.x, firstChild.position.y, firstChild.position.z);

						// set the recycled child to the last position
						// of the backgroundPart list
						backgroundPart.Remove(firstChild);
						backgroundPart.Add(firstChild);
					}
				}
			}
		}
	}
}
