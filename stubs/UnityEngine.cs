// A stand-in for the Unity engine: only the members that src/ and example/ call, doing their work
// plainly so that the menu script runs in a console host. It is not Unity and renders nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class MonoBehaviour
	{
	}

	public class Texture
	{
		public string name;

		public Texture(string name)
		{
			this.name = name;
		}
	}

	public readonly record struct Color(float r, float g, float b)
	{
		public static readonly Color magenta = new Color(1, 0, 1), green = new Color(0, 1, 0), blue = new Color(0, 0, 1),
			cyan = new Color(0, 1, 1), red = new Color(1, 0, 0), gray = new Color(0.5f, 0.5f, 0.5f);

		public override string ToString() => $"RGB({r}, {g}, {b})";
	}

	public readonly record struct Vector3(float x, float y, float z)
	{
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public override string ToString() => $"({x}, {y}, {z})";
	}

	public class Material
	{
		public Color color;
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		public void SetTexture(string name, Texture texture)
		{
			textures[name] = texture;
		}

		public Texture GetTexture(string name)
		{
			return textures.GetValueOrDefault(name);
		}
	}

	public class Renderer
	{
		public Material material = new Material();
	}

	public class Transform
	{
		public Vector3 position;
		// The size of the object's box, which Physics.Raycast hits.
		public Vector3 localScale;
		public GameObject gameObject;
	}

	public class GameObject
	{
		// The objects of the loaded scene, in the order the host made them.
		public static readonly List<GameObject> scene = new List<GameObject>();
		public string name;
		public Renderer renderer = new Renderer();
		public Transform transform = new Transform();

		public GameObject(string name)
		{
			this.name = name;
			transform.gameObject = this;
			scene.Add(this);
		}

		public static GameObject Find(string name)
		{
			return scene.Find(o => o.name == name);
		}
	}

	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	// An orthographic camera looking along z, in front of every object, whose screen points are world units.
	public class Camera
	{
		public static Camera main = new Camera();

		public Ray ScreenPointToRay(Vector3 point)
		{
			return new Ray { origin = point };
		}
	}

	public static class Physics
	{
		// Hits the nearest object whose box lies under the ray.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			Transform hit = GameObject.scene.Select(o => o.transform)
				.Where(t => Math.Abs(t.position.x - ray.origin.x) <= t.localScale.x / 2 && Math.Abs(t.position.y - ray.origin.y) <= t.localScale.y / 2)
				.OrderBy(t => t.position.z).FirstOrDefault();
			hitInfo = new RaycastHit { transform = hit };
			return hit != null;
		}
	}

	public enum TouchPhase
	{
		Moved,
		Ended
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector3 position;
	}

	// What the device reported for the current frame; the host sets it before each frame.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static int mouseButtonUp = -1;
		public static Vector3 mousePosition;

		public static bool GetMouseButtonUp(int button)
		{
			return button == mouseButtonUp;
		}
	}

	// Kept between runs in a text file of key=value lines: $PLAYERPREFS_FILE, else playerprefs.txt in the working folder.
	public static class PlayerPrefs
	{
		static string path => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";

		static Dictionary<string, string> Load()
		{
			if (!File.Exists(path)) {
				return new Dictionary<string, string>();
			}
			return File.ReadLines(path).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1]);
		}

		public static string GetString(string key)
		{
			return Load().GetValueOrDefault(key, "");
		}

		public static void SetString(string key, string value)
		{
			Dictionary<string, string> prefs = Load();
			prefs[key] = value;
			File.WriteAllLines(path, prefs.Select(pair => pair.Key + "=" + pair.Value));
		}

		public static int GetInt(string key)
		{
			int.TryParse(GetString(key), out int value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			SetString(key, value.ToString());
		}
	}

	public static class Application
	{
		// The scene that LoadLevel asked for (Unity 4's name), and whether Quit was called; the host acts on both.
		public static string loadedLevelName;
		public static bool quitCalled;

		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
		}

		public static void Quit()
		{
			quitCalled = true;
		}
	}
}
