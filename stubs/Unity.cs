// Stand-in for Unity.
using System.Reflection;

namespace UnityEngine;

public class Object
{
	static List<Object> all = new();
	bool gone;
	public Object() => all.Add(this);
	/// <summary>
	/// Takes effect at once; Unity defers destruction to the frame's end.
	/// </summary>
	public static void Destroy(Object o) => o.gone = true;
	public static implicit operator bool(Object o) => o != null && !o.gone && (o is not Component c || c.gameObject);
	public static T[] FindObjectsOfType<T>() where T : Object => all.OfType<T>().Where(o => o).ToArray();
}

public class Component : Object
{
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class GameObject : Object
{
	public Transform transform;
	List<Component> parts = new();
	public GameObject() => transform = new() { gameObject = this };
	public T GetComponent<T>() => parts.OfType<T>().FirstOrDefault();
	public T AddComponent<T>() where T : Component, new()
	{
		var c = new T { gameObject = this };
		parts.Add(c);
		// Runs Start at once and skips public methods; Unity defers Start and calls either access.
		foreach (var m in new[] { "Awake", "Start" })
			typeof(T).GetMethod(m, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(c, null);
		return c;
	}
}

public class Transform : Component { public Vector3 position, forward; }

public struct Vector3(float x, float y, float z)
{
	public float x = x, y = y, z = z;
	public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
	public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
	public Vector3 normalized => new(x / magnitude, y / magnitude, z / magnitude);
}

public static class Time { public static float deltaTime = .1f, time; }
public class Collision { public GameObject gameObject; }
public struct RaycastHit { public Transform transform; }
