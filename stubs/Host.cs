// Stand-in for the part that Unity's editor and player play and that is not in Unity's API: the
// scene, the frame loop, the user's input, what physics would report, and prefabs. Tests and the
// example drive the game's scripts through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

public static class Host
{
	internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
	internal static List<GameObject> scene = new List<GameObject>();
	internal static List<(GameObject target, double due)> doomed = new List<(GameObject, double)>();
	internal static List<Routine> routines = new List<Routine>();
	internal static Dictionary<string, float> axes = new Dictionary<string, float>();
	internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
	internal static bool mouseHeld, mouseDown;
	internal static string pressed, typed;
	internal static object levelToLoad;
	internal static double time;
	private static GameObject pointed, hovered;
	private static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

	/// <summary>
	/// What the last OnGUI pass showed: the text of labels and buttons, the colour of textures.
	/// </summary>
	public static readonly List<object> drawn = new List<object>();

	/// <summary>
	/// Every level the game asked to load, by index or by name.
	/// </summary>
	public static readonly List<object> loads = new List<object>();

	internal class Routine
	{
		public MonoBehaviour owner;
		public IEnumerator steps;
		public double resume;
	}

	/// <summary>
	/// Starts afresh: an empty scene in the given level, no saved PlayerPrefs, no input.
	/// </summary>
	public static void Reset(int level = 0)
	{
		scene.Clear();
		doomed.Clear();
		routines.Clear();
		axes.Clear();
		keys.Clear();
		drawn.Clear();
		loads.Clear();
		PlayerPrefs.saved.Clear();
		mouseHeld = mouseDown = false;
		pressed = typed = null;
		pointed = hovered = null;
		levelToLoad = null;
		time = 0;
		Application.loadedLevel = level;
	}

	/// <summary>
	/// An object kept outside the scene, for Instantiate to copy into it.
	/// </summary>
	public static GameObject Prefab(string name) => new GameObject(name, false);

	public static void SetAxis(string name, float value) => axes[name] = value;

	public static void HoldKey(KeyCode key, bool held)
	{
		if (held) keys.Add(key);
		else keys.Remove(key);
	}

	/// <summary>
	/// Points the cursor at an object (null for none).
	/// </summary>
	public static void Point(GameObject target) => pointed = target;

	/// <summary>
	/// Presses the mouse button for the next frame.
	/// </summary>
	public static void Click() => mouseHeld = mouseDown = true;

	/// <summary>
	/// Clicks, in the next frame, the GUI button with this text or with a texture of this name.
	/// </summary>
	public static void Press(string label) => pressed = label;

	/// <summary>
	/// Types this text into the GUI text field in the next frame.
	/// </summary>
	public static void Type(string text) => typed = text;

	/// <summary>
	/// Reports what Unity's physics would: OnCollisionEnter or OnCollisionStay, OnTriggerEnter or
	/// OnControllerColliderHit, sent to the receiver about the other object.
	/// </summary>
	public static void Touch(GameObject receiver, GameObject other, string message)
	{
		object report = message == "OnTriggerEnter" ? other.collider
			: message == "OnControllerColliderHit" ? new ControllerColliderHit { gameObject = other, point = other.transform.position, normal = (receiver.transform.position - other.transform.position).normalized }
			: (object)new Collision { gameObject = other };
		receiver.Send(message, new[] { report }, false);
	}

	public static void Frames(int count, float deltaTime = 0.02f)
	{
		for (int i = 0; i < count; i++) Frame(deltaTime);
	}

	/// <summary>
	/// One frame: Start for new scripts, the mouse messages, FixedUpdate, Update, coroutines,
	/// LateUpdate, OnGUI, then the destroys and the level load that are due.
	/// </summary>
	public static void Frame(float deltaTime = 0.02f)
	{
		Time.deltaTime = deltaTime;
		time += deltaTime;
		var waiting = routines.ToList();
		foreach (var script in Scripts().Where(s => !s.started))
		{
			script.started = true;
			Call(script, "Start");
		}
		if (hovered && hovered != pointed) hovered.Send("OnMouseExit", new object[0], false);
		hovered = pointed;
		if (pointed)
		{
			pointed.Send("OnMouseOver", new object[0], false);
			if (mouseDown) pointed.Send("OnMouseDown", new object[0], false);
		}
		Each("FixedUpdate");
		Each("Update");
		foreach (var routine in waiting.Where(r => time >= r.resume - 1e-4))
			if (!routine.owner || !Step(routine)) routines.Remove(routine);
		Each("LateUpdate");
		drawn.Clear();
		Each("OnGUI");
		pressed = typed = null;
		mouseHeld = mouseDown = false;
		foreach (var due in doomed.Where(d => d.due <= time + 1e-4).ToList())
		{
			doomed.Remove(due);
			Kill(due.target);
		}
		if (levelToLoad != null)
		{
			loads.Add(levelToLoad);
			if (levelToLoad is int index) Application.loadedLevel = index;
			levelToLoad = null;
			foreach (var root in scene.Where(g => !g.kept && g.transform.parent is null).ToList()) Kill(root);
		}
	}

	internal static bool Button(string label)
	{
		drawn.Add(label);
		if (label == null || label != pressed) return false;
		pressed = null;
		return true;
	}

	internal static void Add(GameObject g)
	{
		g.inScene = true;
		scene.Add(g);
		foreach (var script in g.components.OfType<MonoBehaviour>().ToList()) Call(script, "Awake");
		foreach (var child in g.transform.children.ToList()) Add(child.gameObject);
	}

	private static void Kill(GameObject g)
	{
		if (g.destroyed) return;
		foreach (var child in g.transform.children.ToList()) Kill(child.gameObject);
		foreach (var script in g.components.OfType<MonoBehaviour>()) Call(script, "OnDisable");
		g.transform.parent = null;
		scene.Remove(g);
		g.destroyed = true;
		foreach (var component in g.components) component.destroyed = true;
	}

	private static List<MonoBehaviour> Scripts() => scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

	private static void Each(string message)
	{
		foreach (var script in Scripts().Where(s => s.started)) Call(script, message);
	}

	internal static void Call(MonoBehaviour script, string message)
	{
		var method = Method(script.GetType(), message, 0);
		if (method != null) script.Run(Invoke(method, script, null));
	}

	internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
	{
		var routine = new Routine { owner = owner, steps = steps };
		if (Step(routine)) routines.Add(routine);
	}

	private static bool Step(Routine routine)
	{
		if (!routine.steps.MoveNext()) return false;
		routine.resume = time + (routine.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
		return true;
	}

	internal static MethodInfo Method(Type type, string name, int parameters)
	{
		if (!methods.TryGetValue((type, name, parameters), out var method))
			methods[(type, name, parameters)] = method = type.GetMethods(Members).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
		return method;
	}

	/// <summary>
	/// Calls a script's method; what it throws comes out as it was thrown.
	/// </summary>
	internal static object Invoke(MethodInfo method, object target, object[] args)
	{
		try
		{
			return method.Invoke(target, args);
		}
		catch (TargetInvocationException e)
		{
			ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			throw;
		}
	}
}
