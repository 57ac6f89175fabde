// Stand-in for the Unity engine's components and assets (not the engine itself): sound that only
// keeps whether it plays, a line renderer that keeps its points, bodies whose velocity the host
// sets in place of physics, and a camera whose screen is the world (one unit a pixel).
namespace UnityEngine
{
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Shader shader;
		public Material(Shader shader) { this.shader = shader; }
	}

	public class LineRenderer : Component
	{
		public Material material;
		public Color startColor, endColor;
		public float startWidth, endWidth;
		public Vector3[] positions = new Vector3[2];

		public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
		public Vector3 GetPosition(int index) { return positions[index]; }
	}

	public class Collider : Component { }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class ConfigurableJoint : Component
	{
		public Rigidbody connectedBody;
	}

	public class Camera : Behaviour
	{
		public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }
}
