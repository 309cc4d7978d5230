/*
 * Holds string constants for GameObject tags so comparisons share one spelling. Each value must
 * match a tag defined in the Unity project.
 */
using UnityEngine;

public class Tags
{
	public const string player = "Player";
	public const string MainCamera = "MainCamera";
	public const string gameController = "GameController";
	public const string hudCamera = "HudCamera";
	public const string heathBar = "GasBar";
	public const string points = "Points";
	public const string bounds = "Bounds";
	public const string obstacle = "Obstacle";
	public const string bullet = "Bullet";
	public const string destroyPlane = "DestroyPlane";
}
