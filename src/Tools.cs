using UnityEngine;

public class Tools : MonoBehaviour
{
	#region //Vars
		public float speedMod;
		public Vector2 speedModRange;
		public Vector2 nativeSize;
		public bool speedModReached;

		public static Tools current;
	#endregion

	#region //Functions
		void Awake()
		{
			systemSetup();
			current = this; 
		}


		public float RatioWidth()
		{
			return Screen.width / nativeSize.x;
		}//RatioWidth

		public float RatioHeight()
		{
			// On aspect ratios from 1.3 up to 1.5, nativeSize.y is changed permanently to 1420,
			// which also moves what MainMenu uses to centre its window.
			if(Camera.main.aspect >= 1.3 && Camera.main.aspect < 1.5f)
			{
				nativeSize.y = 1420f;
			}

			return Screen.height / nativeSize.y;
		}//RatioHeight

		public float SpeedMod()
		{
			return speedMod;
		}//SpeedMod

		public float SpeedMod(float speed)
		{
			return speed * Time.deltaTime * speedMod;
		}//SpeedMod

		public void ChangeSpeedMod(float amount)
		{
			// Lerp reads speedMod before the += inside the call runs, so speedMod rises by amount
			// times Time.deltaTime, clamped to the range; the result of the += is overwritten.
			speedMod = Mathf.Clamp(Mathf.Lerp(speedMod, speedMod += amount, Time.deltaTime), speedModRange.x, speedModRange.y);
			// This is exact float equality, which holds when the clamp hits the upper bound.
			speedModReached = (speedMod == speedModRange.y);
		}//ChangeSpeedMod

		public bool SpeedModReached()
		{
			return speedModReached;
		}//SpeedModReached

	//Help Stuffs
		private void systemSetup()
		{
			// Caps the game at 30 fps. vSync has to be off or it overrides targetFrameRate.
			Application.targetFrameRate = 30;
			QualitySettings.vSyncCount = 0;
			QualitySettings.antiAliasing = 0;
			QualitySettings.shadowCascades = 0;
			QualitySettings.shadowDistance = 0;
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
		}

	#endregion
}//Class
