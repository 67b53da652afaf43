// Stand-in for the Unity engine, the host of the game's scripts, which is not rebuilt: only the
// members that src/ calls, behaving as Unity does for what the scripts rely on. There is no
// physics simulation, rendering or sound. The host's own part (the scene, the frame loop, the
// user's input, physics reports, prefabs) is in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		/// <summary>
		/// Copies the whole object, components with their field values and children, into the
		/// scene and returns the copy of what it was given.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (original is null) throw new ArgumentException("The thing you want to instantiate is null.");
			var copies = new Dictionary<Object, Object>();
			GameObject copy = (original as GameObject ?? ((Component)original).gameObject).Copy(copies);
			foreach (var script in copies.Values.OfType<MonoBehaviour>())
				foreach (var field in script.GetType().GetFields(Host.Members))
					if (field.GetValue(script) is Object value && copies.TryGetValue(value, out Object mapped))
						field.SetValue(script, mapped);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.Add(copy);
			return copies[original];
		}

		internal GameObject Copy(Dictionary<Object, Object> copies)
		{
			var source = (GameObject)this;
			// The root copy keeps the original's name here, while Unity adds "(Clone)" to the name
			// of the root object it instantiates.
			var copy = new GameObject(source.name, false) { layer = source.layer };
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			copy.transform.position = source.transform.position;
			copy.transform.rotation = source.transform.rotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (var component in source.components.Skip(1))
			{
				var clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				if (clone is MonoBehaviour script) script.started = false;
				copy.components.Add(clone);
				copies[component] = clone;
			}
			foreach (var child in source.transform.children)
				child.gameObject.Copy(copies).transform.parent = copy.transform;
			return copy;
		}

		/// <summary>
		/// Destroys a game object at the end of the frame, or once the delay has passed.
		/// </summary>
		public static void Destroy(Object obj, float t = 0) => Host.doomed.Add(((GameObject)obj, Host.time + t));

		/// <summary>
		/// Only a GameObject can be passed here, since a component fails the cast, while Unity also
		/// accepts a component and keeps its game object.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

		public static bool operator ==(Object x, Object y)
		{
			bool xNull = x is null || x.destroyed, yNull = y is null || y.destroyed;
			return xNull || yNull ? xNull && yNull : ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y) => !(x == y);

		public static implicit operator bool(Object exists) => exists != null;
	}

	public sealed class GameObject : Object
	{
		public int layer;
		internal List<Component> components = new List<Component>();
		internal bool inScene, kept;

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			AddComponent<Transform>();
			if (inScene) Host.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));
		public Rigidbody rigidbody => (Rigidbody)GetComponent(typeof(Rigidbody));
		public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));
		public Collider collider => (Collider)GetComponent(typeof(Collider));

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			if (inScene && component is MonoBehaviour script) Host.Call(script, "Awake");
			return component;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

		/// <summary>
		/// Finds an object of the scene by name; prefabs are not in the scene.
		/// </summary>
		public static GameObject Find(string name) => Host.scene.FirstOrDefault(g => g.name == name);

		public void SendMessage(string methodName) => Send(methodName, new object[0], true);

		public void SendMessage(string methodName, object value) => Send(methodName, new[] { value }, true);

		/// <summary>
		/// Calls the method on every script of this object, public or not; a method that returns
		/// IEnumerator is started as a coroutine.
		/// </summary>
		internal void Send(string methodName, object[] args, bool requireReceiver)
		{
			bool received = false;
			foreach (var script in components.OfType<MonoBehaviour>().ToList())
			{
				var method = Host.Method(script.GetType(), methodName, args.Length) ?? Host.Method(script.GetType(), methodName, 0);
				if (method == null) continue;
				received = true;
				script.Run(Host.Invoke(method, script, method.GetParameters().Length == 0 ? null : args));
			}
			if (!received && requireReceiver) Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Transform transform => gameObject.transform;
		public Renderer renderer => gameObject.renderer;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public AudioSource audio => gameObject.audio;
		public Collider collider => gameObject.collider;
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(string methodName) => Host.Call(this, methodName);

		internal void Run(object result)
		{
			if (result is IEnumerator routine) Host.StartCoroutine(this, routine);
		}
	}

	public class Transform : Component
	{
		private Vector3 currentPosition;
		private Transform currentParent;
		internal List<Transform> children = new List<Transform>();
		/// <summary>
		/// Setting rotation leaves the children's positions and rotations as they were, unlike
		/// Unity, where children turn with their parent.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>
		/// Children move with their parent.
		/// </summary>
		public Vector3 position
		{
			get => currentPosition;
			set
			{
				Vector3 moved = value - currentPosition;
				currentPosition = value;
				foreach (var child in children) child.position += moved;
			}
		}

		public Transform parent
		{
			get => currentParent;
			set
			{
				currentParent?.children.Remove(this);
				currentParent = value;
				value?.children.Add(this);
			}
		}

		public Vector3 right => rotation * Vector3.right;
		public Vector3 up => rotation * Vector3.up;
		public Vector3 forward => rotation * Vector3.forward;
		public Transform Find(string name) => children.FirstOrDefault(c => c.name == name);
		public void Translate(Vector3 translation) => position += rotation * translation;
		public void Rotate(Vector3 eulerAngles) => rotation = rotation * Quaternion.Euler(eulerAngles);
	}

	/// <summary>
	/// A body of mass 1: forces change its velocity, and nothing moves it.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool isKinematic;
		public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }

		public void AddForce(Vector3 force)
		{
			if (!isKinematic) velocity += force * Time.deltaTime;
		}

		public void AddTorque(Vector3 torque)
		{
			if (!isKinematic) angularVelocity += torque * Time.deltaTime;
		}
	}

	public class Renderer : Component
	{
		/// <summary>
		/// Reading material gives the very object assigned, unlike Unity, where renderer.material
		/// makes a copy for that renderer on first read, so changing it here changes every renderer
		/// sharing it.
		/// </summary>
		public Material material = new Material();
		public bool enabled = true;
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public static Texture2D whiteTexture { get; } = new Texture2D { name = "white" };
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		/// <summary>
		/// Play only sets this flag and no clip is ever played, so it stays true, while in Unity it
		/// turns false when the clip ends.
		/// </summary>
		public bool isPlaying;
		public void Play() => isPlaying = true;
	}

	public class Collider : Component { }

	/// <summary>
	/// A box of the size of the object's localScale around its position.
	/// </summary>
	public class BoxCollider : Collider { }

	public class WheelCollider : Collider
	{
		public float motorTorque { get; set; }
	}

	public class CharacterController : Collider
	{
		public Vector3 velocity;
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// The first object in the scene with any Camera component is returned, while Unity picks
		/// an enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main => (Camera)Host.scene.Select(g => g.GetComponent(typeof(Camera))).FirstOrDefault(c => c != null);
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
	}

	public class ControllerColliderHit
	{
		public GameObject gameObject { get; internal set; }
		public Vector3 point { get; internal set; }
		public Vector3 normal { get; internal set; }
	}

	public struct RaycastHit
	{
		public Transform transform { get; internal set; }
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask mask) => mask.value;
		public static implicit operator LayerMask(int mask) => new LayerMask { value = mask };
	}

	public static class Physics
	{
		// Every layer but Ignore Raycast (2).
		private const int DefaultRaycastLayers = ~(1 << 2);

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
			=> Cast(origin, direction, distance, DefaultRaycastLayers, out hitInfo);

		public static bool Raycast(Vector3 origin, Vector3 direction, float distance, int layerMask)
			=> Cast(origin, direction, distance, layerMask, out _);

		public static bool Raycast(Vector3 origin, Vector3 direction, float distance)
			=> Cast(origin, direction, distance, DefaultRaycastLayers, out _);

		/// <summary>
		/// Finds the nearest box collider that the ray enters within the distance; a ray that starts
		/// inside a box does not hit it.
		/// </summary>
		private static bool Cast(Vector3 origin, Vector3 direction, float distance, int layerMask, out RaycastHit hitInfo)
		{
			hitInfo = default;
			float nearest = distance;
			Vector3 d = direction.normalized;
			foreach (var g in Host.scene)
			{
				// Every collider counts, WheelCollider and CharacterController as well, each as an
				// unrotated box of the object's localScale, while Unity casts against each
				// collider's own shape.
				if ((layerMask & 1 << g.layer) == 0 || g.collider == null) continue;
				Vector3 low = g.transform.position - g.transform.localScale / 2, high = g.transform.position + g.transform.localScale / 2;
				float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
				for (int axis = 0; axis < 3; axis++)
				{
					float a = (low[axis] - origin[axis]) / d[axis], b = (high[axis] - origin[axis]) / d[axis];
					if (float.IsNaN(a) || float.IsNaN(b)) a = b = float.NegativeInfinity;
					enter = Math.Max(enter, Math.Min(a, b));
					exit = Math.Min(exit, Math.Max(a, b));
				}
				if (enter >= 0 && enter <= exit && enter <= nearest)
				{
					nearest = enter;
					hitInfo.transform = g.transform;
				}
			}
			return hitInfo.transform is not null;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : new Vector3();
		internal float this[int axis] => axis == 0 ? x : axis == 1 ? y : z;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
			a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Quaternion turned = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
			return new Vector3(turned.x, turned.y, turned.z);
		}

		/// <summary>
		/// Degrees about z, then x, then y, as Unity applies them.
		/// </summary>
		internal static Quaternion Euler(Vector3 angles) => Turn(angles.y, Vector3.up) * Turn(angles.x, Vector3.right) * Turn(angles.z, Vector3.forward);

		private static Quaternion Turn(float degrees, Vector3 axis)
		{
			float half = degrees * (float)Math.PI / 360, sin = (float)Math.Sin(half);
			return new Quaternion(axis.x * sin, axis.y * sin, axis.z * sin, (float)Math.Cos(half));
		}

		public static Quaternion LookRotation(Vector3 forward)
		{
			Vector3 f = forward.normalized;
			return Euler(new Vector3(-(float)Math.Asin(f.y), (float)Math.Atan2(f.x, f.z), 0) * (180 / (float)Math.PI));
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color(1, 1, 1, 1);
		public static Color red => new Color(1, 0, 0, 1);
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) => Math.Max(min, Math.Min(max, value));
		public static float Floor(float f) => (float)Math.Floor(f);
	}

	public static class Random
	{
		private static readonly System.Random source = new System.Random();
		public static float value => (float)source.NextDouble();

		public static Vector3 insideUnitSphere
		{
			get
			{
				Vector3 point;
				do point = new Vector3(value * 2 - 1, value * 2 - 1, value * 2 - 1);
				while (point.magnitude > 1);
				return point;
			}
		}

		/// <summary>
		/// A uniformly random rotation.
		/// </summary>
		public static Quaternion rotation
		{
			get
			{
				double u = value, turn1 = 2 * Math.PI * value, turn2 = 2 * Math.PI * value;
				double s = Math.Sqrt(1 - u), t = Math.Sqrt(u);
				return new Quaternion((float)(s * Math.Sin(turn1)), (float)(s * Math.Cos(turn1)), (float)(t * Math.Sin(turn2)), (float)(t * Math.Cos(turn2)));
			}
		}
	}

	public static class Time
	{
		/// <summary>
		/// FixedUpdate reads the same frame value here, while Unity gives fixedDeltaTime inside
		/// FixedUpdate.
		/// </summary>
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode
	{
		Escape = 27
	}

	public static class Input
	{
		public static float GetAxis(string axisName) => Host.axes.TryGetValue(axisName, out float value) ? value : 0;
		/// <summary>
		/// Only the left button (0) can be held here, so other buttons always read false, unlike
		/// Unity.
		/// </summary>
		public static bool GetMouseButton(int button) => button == 0 && Host.mouseHeld;
		public static bool GetMouseButtonDown(int button) => button == 0 && Host.mouseDown;
		public static bool GetKey(KeyCode key) => Host.keys.Contains(key);
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 960 x 600, while Unity reports the actual window or screen.
		/// </summary>
		public static int width => 960;
		public static int height => 600;
	}

	/// <summary>
	/// One pass of OnGUI a frame: a button returns true when the user clicked it this frame.
	/// </summary>
	public static class GUI
	{
		public static Color color { get; set; } = Color.white;
		public static bool Button(Rect position, string text) => Host.Button(text);
		public static void Label(Rect position, string text) => Host.drawn.Add(text);
		public static void DrawTexture(Rect position, Texture image) => Host.drawn.Add(color);

		public static string TextField(Rect position, string text)
		{
			string typed = Host.typed ?? text;
			Host.typed = null;
			return typed;
		}
	}

	public static class GUILayout
	{
		public static bool Button(string text) => Host.Button(text);
		public static bool Button(Texture image) => Host.Button(image?.name);
		public static void BeginVertical() { }
		public static void EndVertical() { }
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory and are cleared by Host.Reset; nothing is written to disk,
		/// unlike Unity, where they persist between runs.
		/// </summary>
		internal static Dictionary<string, object> saved = new Dictionary<string, object>();
		public static bool HasKey(string key) => saved.ContainsKey(key);
		public static int GetInt(string key) => saved.TryGetValue(key, out object v) && v is int i ? i : 0;
		public static float GetFloat(string key) => saved.TryGetValue(key, out object v) && v is float f ? f : 0;
		public static string GetString(string key) => saved.TryGetValue(key, out object v) && v is string s ? s : "";
		public static void SetInt(string key, int value) => saved[key] = value;
		public static void SetFloat(string key, float value) => saved[key] = value;
		public static void SetString(string key, string value) => saved[key] = value;
	}

	public static partial class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>
		/// The level is loaded at the end of the frame: the scene is cleared but for the objects
		/// kept with DontDestroyOnLoad. Scenes themselves are not part of the project.
		/// </summary>
		public static void LoadLevel(int index) => Host.levelToLoad = index;
		/// <summary>
		/// Loading by name leaves loadedLevel unchanged, while Unity sets it to the index of the
		/// loaded scene.
		/// </summary>
		public static void LoadLevel(string name) => Host.levelToLoad = name;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}
}
