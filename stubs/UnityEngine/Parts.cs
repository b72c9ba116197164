// Stand-in for the Unity engine's audio, animation, renderer and camera parts: they keep their
// state and play or draw nothing. A renderer counts as seen while it is within the main camera's
// view: in front of it, within its far plane and on its screen, taken as square. Not Unity's code.
namespace UnityEngine
{
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public float volume = 1, pitch = 1;
		public AudioClip lastOneShot;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void PlayOneShot(AudioClip clip) => lastOneShot = clip;
		public void PlayOneShot(AudioClip clip, float volumeScale) => lastOneShot = clip;
	}

	public class Animation : Behaviour
	{
		// The clip last played, "default" for a bare Play(); the start shows it.
		public string playing { get; private set; }
		public bool Play() { playing = "default"; return true; }
		public bool Play(string animation) { playing = animation; return true; }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60, farClipPlane = 1000;

		public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

		internal bool Sees(Vector3 point)
		{
			Vector3 view = WorldToViewportPoint(point);
			return view.z > 0 && view.z <= farClipPlane && view.x >= 0 && view.x <= 1 && view.y >= 0 && view.y <= 1;
		}

		// x and y run from 0 to 1 across the screen, z is the depth in front of the camera.
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = transform.InverseTransformPoint(position);
			float height = 2 * local.z * (float)System.Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			return new Vector3(0.5f + local.x / height, 0.5f + local.y / height, local.z);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public bool isVisible { get; private set; }

		internal static void CheckVisibility()
		{
			Camera camera = Camera.main;
			foreach (GameObject go in Engine.objects.ToArray())
			{
				Renderer r = go.renderer;
				if (r == null || !go.activeInHierarchy) continue;
				bool seen = r.enabled && camera != null && camera.Sees(go.transform.position);
				if (r.isVisible && !seen) { r.isVisible = false; go.SendMessage("OnBecameInvisible", SendMessageOptions.DontRequireReceiver); }
				r.isVisible = seen;
			}
		}
	}
}
