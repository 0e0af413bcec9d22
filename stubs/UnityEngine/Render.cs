// Stand-in for the Unity engine's rendering, GUI textures, audio and animation: plain holders
// of the values the scripts set and read; nothing is drawn or heard.
namespace UnityEngine
{
	public class Texture : Object { }
	public class RenderTexture : Texture { }
	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Behaviour
	{
		[System.NonSerialized] Material _material;

		public Material material { get { return _material ?? (_material = new Material()); } }
	}

	public class SkinnedMeshRenderer : Renderer { }

	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;
		public RenderTexture targetTexture;

		// The active camera tagged MainCamera.
		public static Camera main
		{
			get
			{
				foreach (Camera c in Resources.FindObjectsOfTypeAll<Camera>())
					if (c.gameObject.activeInHierarchy && c.enabled && c.tag == "MainCamera") return c;
				return null;
			}
		}

		// Through an orthographic view: the point on the near plane, looking forward.
		public Ray ScreenPointToRay(Vector3 position)
		{
			float aspect = (float)Screen.width / Screen.height;
			float nx = position.x / Screen.width * 2 - 1, ny = position.y / Screen.height * 2 - 1;
			Vector3 origin = transform.position + transform.right * (nx * orthographicSize * aspect) + transform.up * (ny * orthographicSize);
			return new Ray(origin, transform.forward);
		}
	}

	public class GUILayer : Behaviour { }

	// Placed in screen fractions by its transform, then offset and sized in pixels by pixelInset.
	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		public Rect GetScreenRect()
		{
			Vector3 p = transform.position, s = transform.localScale;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, s.x * Screen.width + pixelInset.width, s.y * Screen.height + pixelInset.height);
		}

		public bool HitTest(Vector3 screenPosition) { return GetScreenRect().Contains(screenPosition); }
	}

	public static class GL
	{
		public static void SetRevertBackfacing(bool revertBackFaces) { }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;

		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = clip != null; }
		public void PlayDelayed(float delay) { Play(); }
		public void Stop() { isPlaying = false; }
	}

	public class Animator : Behaviour
	{
		string state = "";

		public void Play(string stateName) { state = stateName; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(state); }
	}

	public struct AnimatorStateInfo
	{
		readonly string state;

		internal AnimatorStateInfo(string state) { this.state = state; }

		public bool IsName(string name) { return state == name; }
	}

	public enum TextAnchor { MiddleCenter }
}
