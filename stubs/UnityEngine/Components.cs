/*
 * Plain stand-in for the engine's built-in components. Nothing is drawn or heard: placeholder art
 * is a blank unit square, a camera's view is a box, a clip plays for its length, particles play for
 * their duration and colliders are boxes.
 */
using System.Linq;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Sprite : Object { }

	public class Renderer : Component
	{
		public Material material = new Material();
		public string sortingLayerName;

		// The blank unit square, scaled, at the object's position.
		public Bounds bounds
		{
			get { return Bounds.Box(transform); }
		}

		public bool isVisible
		{
			get { return GeometryUtility.TestPlanesAABB(GeometryUtility.CalculateFrustumPlanes(Camera.main), bounds); }
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TrailRenderer : Renderer
	{
		public float startWidth, endWidth, time;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	// An orthographic camera: it sees orthographicSize up and down, and that times aspect across.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public Color backgroundColor;

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public static Camera main
		{
			get { return Host.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}
	}

	public static class GeometryUtility
	{
		// The left, right, bottom and top sides of the camera's view.
		public static Plane[] CalculateFrustumPlanes(Camera camera)
		{
			Vector3 p = camera.transform.position;
			float h = camera.orthographicSize, w = h * camera.aspect;
			return new[] { new Plane(1, 0, w - p.x), new Plane(-1, 0, p.x + w), new Plane(0, 1, h - p.y), new Plane(0, -1, p.y + h) };
		}

		// The box meets the view unless it lies wholly outside one of the planes.
		public static bool TestPlanesAABB(Plane[] planes, Bounds bounds)
		{
			return planes.All(q => q.normal.x * (q.normal.x > 0 ? bounds.max.x : bounds.min.x) + q.normal.y * (q.normal.y > 0 ? bounds.max.y : bounds.min.y) + q.distance >= 0);
		}
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		// Audio time, held while AudioListener.pause is set.
		internal static float clock;

		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public bool playOnAwake = true;
		private bool playing;
		private float started;

		public bool isPlaying { get { return playing && clip != null && (loop || clock - started < clip.length); } }

		public void Play()
		{
			playing = true;
			started = clock;
		}

		public void Stop()
		{
			playing = false;
		}

		internal override void Enabled()
		{
			if (playOnAwake)
				Play();
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	// Plays for its duration, in game time, from the moment its object is enabled.
	public class ParticleSystem : Component
	{
		public float duration = 1;
		public bool enableEmission = true;
		private float started;

		public bool isStopped { get { return Time.time - started >= duration; } }

		internal override void Enabled()
		{
			started = Time.time;
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1;

		// Changes the velocity of a unit mass by force over one physics step.
		public void AddForce(Vector2 force)
		{
			velocity = velocity + (Vector3)(force * Host.step);
		}

		internal void Move()
		{
			velocity.y -= 9.81f * gravityScale * Host.step;
			transform.position = transform.position + (Vector3)(velocity * Host.step);
		}

		// A body taken out of play loses its motion.
		internal override void Disabled()
		{
			velocity = new Vector2();
		}
	}

	// A unit box times the object's scale, at the object's position.
	public class Collider2D : Component
	{
		public bool isTrigger;

		internal bool Overlaps(Collider2D other)
		{
			Bounds a = Bounds.Box(transform), b = Bounds.Box(other.transform);
			return a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y;
		}

		// Taken out of play, it stops touching; back in play, an overlap begins anew.
		internal override void Disabled()
		{
			Host.touching.RemoveWhere(p => p.Item1 == this || p.Item2 == this);
		}
	}
}
