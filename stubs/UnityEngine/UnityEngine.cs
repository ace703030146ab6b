// A stand-in for the Unity engine, which can't be had here: not Unity, only the members that the
// game's scripts call, and a plain host (Host) that does the player's part so that they run:
// scenes, the frame loop, mouse and GUI input, and the screen printed as text.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// A copy of a GameObject with its components and children, put into the scene at that position.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The rotation is ignored here, unlike Unity, which gives it to the copy; an original
			// that is not a GameObject fails the cast, where Unity copies a component with its
			// GameObject and returns the copied component.
			GameObject copy = ((GameObject)original).Copy();
			copy.transform.position = position;
			Host.scene.Add(copy);
			return copy;
		}

		internal Object Clone()
		{
			return (Object)MemberwiseClone();
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal List<GameObject> children = new List<GameObject>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
		}

		public Transform transform { get { return GetComponent<Transform>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return GetComponent<T>() ?? children.Select(c => c.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}

		public static GameObject Find(string name)
		{
			return Host.All().FirstOrDefault(o => o.name == name);
		}

		internal GameObject Copy()
		{
			GameObject copy = (GameObject)Clone();
			copy.components = components.Select(c => c.CopyTo(copy)).ToList();
			copy.children = new List<GameObject>();
			foreach (GameObject child in children)
				child.Copy().transform.parent = copy.transform;
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return gameObject.GetComponentInChildren<T>();
		}

		internal Component CopyTo(GameObject owner)
		{
			Component copy = (Component)Clone();
			copy.gameObject = owner;
			Renderer renderer = copy as Renderer;
			if (renderer != null) renderer.material = (Material)renderer.material.Clone();
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Transform : Component
	{
		public Vector3 position;
		Transform mParent;

		public Transform parent
		{
			get { return mParent; }
			// Setting null throws here, unlike Unity, where it detaches the transform; the old
			// parent also keeps the child in its list.
			set { mParent = value; value.gameObject.children.Add(gameObject); }
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1, 1);
		public Shader shader;
	}

	public class Shader : Object
	{
		public static Shader Find(string name)
		{
			// Every name gives a new Shader here, unlike Unity, which returns null for a shader it
			// cannot find.
			return new Shader { name = name };
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play()
		{
			// No sound is played; the clip's name is only kept for the printed screen.
			Host.played = clip.name;
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// A plain field that must be set by hand, unlike Unity, where it finds the first enabled
		/// camera tagged MainCamera.
		/// </summary>
		public static Camera main;
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;

		// A plain orthographic projection: orthographicSize world units from the middle to the top of the screen.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			// The camera's rect plays no part here, unlike Unity, whose screen points fall within
			// the camera's viewport.
			float k = Screen.height / 2f / orthographicSize;
			return new Vector3(Screen.width / 2f + (position.x - c.x) * k, Screen.height / 2f + (position.y - c.y) * k, position.z - c.z);
		}
	}

	public record struct Vector3(float x, float y, float z);

	public record struct Vector4(float x, float y, float z, float w)
	{
		public void Set(float x, float y, float z, float w)
		{
			this = new Vector4(x, y, z, w);
		}
	}

	public record struct Color(float r, float g, float b, float a)
	{
		public static Color red { get { return new Color(1, 0, 0, 1); } }

		public static implicit operator Color(Vector4 v)
		{
			return new Color(v.x, v.y, v.z, v.w);
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public record struct Rect(float x, float y, float width, float height);

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Input
	{
		public static bool GetMouseButtonDown(int button)
		{
			return Host.buttons[button];
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Mathf
	{
		public static float Floor(float f)
		{
			return (float)Math.Floor(f);
		}
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 600;
	}

	public static class Application
	{
		public static void LoadLevel(string name)
		{
			Host.level = name;
		}
	}

	public class GUILayoutOption
	{
	}

	// Layout does nothing here: the host lists each box and button on the screen.
	public static class GUILayout
	{
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static void FlexibleSpace() { }
		public static void BeginVertical() { }
		public static void EndVertical() { }
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }

		public static GUILayoutOption Width(float width)
		{
			return new GUILayoutOption();
		}

		public static void Box(string text, params GUILayoutOption[] options)
		{
			Host.gui.Add(text);
		}

		public static bool Button(string text)
		{
			Host.gui.Add("[" + text + "]");
			// True when the label equals the one the host was given to press, not on a mouse click
			// as in Unity, so every button with that label answers true in that frame.
			return text == Host.pressed;
		}
	}

	public class ExecuteInEditMode : Attribute
	{
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent) { }
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	// The player's part: the scene, the scenes it can load, the input of one frame and the frame itself.
	public static class Host
	{
		public static readonly List<GameObject> scene = new List<GameObject>();
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static int column, row; // the cell under the mouse, from 1 at the top left
		public static readonly bool[] buttons = new bool[3]; // down in this frame only
		public static string pressed; // the GUI button pressed in this frame
		internal static string level, played;
		internal static readonly List<string> gui = new List<string>();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static GameObject over;

		// Replaces the whole scene with the one registered under that name.
		public static void Load(string name)
		{
			scene.Clear();
			started.Clear();
			over = null;
			scenes[name]();
		}

		internal static IEnumerable<GameObject> All()
		{
			return scene.SelectMany(Tree);
		}

		static IEnumerable<GameObject> Tree(GameObject o)
		{
			return new[] { o }.Concat(o.children.SelectMany(Tree));
		}

		static List<MonoBehaviour> Behaviours()
		{
			return All().SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
		}

		static void Send(IEnumerable<MonoBehaviour> behaviours, string message)
		{
			foreach (MonoBehaviour b in behaviours.Where(b => b.enabled))
			{
				MethodInfo method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null) method.Invoke(b, null);
			}
		}

		// Runs one frame and answers the screen it drew; a level loaded in it replaces the scene at its end.
		public static string Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			gui.Clear();
			played = null;
			// Start comes first, to objects made during a Start too.
			for (List<MonoBehaviour> fresh; (fresh = Behaviours().Where(started.Add).ToList()).Count > 0; )
				Send(fresh, "Start");
			List<MonoBehaviour> live = Behaviours();
			GameObject under = At(column, row);
			if (over != null && over != under) Send(over.components.OfType<MonoBehaviour>(), "OnMouseExit");
			over = under;
			if (under != null) Send(under.components.OfType<MonoBehaviour>(), "OnMouseOver");
			foreach (string message in new[] { "Update", "LateUpdate", "OnGUI" })
				Send(live, message);
			string screen = Draw();
			Array.Clear(buttons);
			pressed = null;
			if (level != null) Load(level);
			level = null;
			return screen;
		}

		// The root objects that have a Renderer, as a grid: rows by falling y, columns by rising x.
		static GameObject[,] Grid()
		{
			List<GameObject> cells = scene.Where(o => o.renderer != null).ToList();
			List<float> xs = cells.Select(o => o.transform.position.x).Distinct().OrderBy(x => x).ToList();
			List<float> ys = cells.Select(o => o.transform.position.y).Distinct().OrderByDescending(y => y).ToList();
			GameObject[,] grid = new GameObject[ys.Count, xs.Count];
			foreach (GameObject o in cells)
				grid[ys.IndexOf(o.transform.position.y), xs.IndexOf(o.transform.position.x)] = o;
			return grid;
		}

		static GameObject At(int column, int row)
		{
			GameObject[,] grid = Grid();
			bool inside = row >= 1 && column >= 1 && row <= grid.GetLength(0) && column <= grid.GetLength(1);
			return inside ? grid[row - 1, column - 1] : null;
		}

		static string Draw()
		{
			StringBuilder text = new StringBuilder();
			GameObject[,] grid = Grid();
			for (int r = 0; r < grid.GetLength(0); r++, text.AppendLine())
				for (int c = 0; c < grid.GetLength(1); c++)
				{
					TextMesh mesh = grid[r, c] == null ? null : grid[r, c].GetComponentInChildren<TextMesh>();
					text.Append((mesh != null && mesh.renderer.enabled ? mesh.text : "#").PadLeft(3));
				}
			foreach (GUIText guiText in All().Select(o => o.guiText).Where(g => g != null && g.enabled))
				text.AppendLine(guiText.text);
			gui.ForEach(g => text.AppendLine(g));
			if (played != null) text.AppendLine("sound: " + played);
			return text.ToString();
		}
	}
}
