/*
 * Gives the player points and a fuel refill the first time they enter this trigger after it is
 * enabled.
 */
using UnityEngine;

public class Barn : MonoBehaviour
{

	private bool scored = false;
	public float point;

	// When enter barn, add points for the player, refill the players fuel.
	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.tag == "Player" && !scored)
		{
			scored = true;
			PlayerScore.current.addScore(point);
			GasMeter.current.Refill(1000);
		}
	}

	void OnDisable()
	{
		// Rearms scoring so a reused barn pays out again.
		scored = false;
	}

}
