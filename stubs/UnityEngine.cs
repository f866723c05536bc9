// A plain stand-in for the Unity engine: what src/ and example/ call, and the frame step that example/ runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine;

public class HideInInspector : Attribute { }

public struct Vector2
{
	public float x, y;
	public Vector2(float _x, float _y) { x = _x; y = _y; }
	public static implicit operator Vector2(Vector3 _v) => new Vector2(_v.x, _v.y);
	public static float Distance(Vector2 _a, Vector2 _b) => new Vector3(_a.x - _b.x, _a.y - _b.y, 0).f_Length();
}

public struct Vector3
{
	public float x, y, z;
	public Vector3(float _x, float _y, float _z) { x = _x; y = _y; z = _z; }
	public static Vector3 zero => default;
	public static Vector3 one => new Vector3(1, 1, 1);
	public static Vector3 up => new Vector3(0, 1, 0);
	public static Vector3 right => new Vector3(1, 0, 0);
	public static Vector3 left => new Vector3(-1, 0, 0);
	public static Vector3 operator +(Vector3 _a, Vector3 _b) => new Vector3(_a.x + _b.x, _a.y + _b.y, _a.z + _b.z);
	public static Vector3 operator -(Vector3 _a, Vector3 _b) => _a + _b * -1f;
	public static Vector3 operator *(Vector3 _a, float _k) => new Vector3(_a.x * _k, _a.y * _k, _a.z * _k);
	internal float f_Length() => MathF.Sqrt(x * x + y * y + z * z);

	public static Vector3 MoveTowards(Vector3 _from, Vector3 _to, float _step)
	{
		Vector3 _d = _to - _from;
		return _d.f_Length() <= _step ? _to : _from + _d * (_step / _d.f_Length());
	}
}

// Euler turns about z, then x, then y, as System.Numerics' roll, pitch and yaw do.
public struct Quaternion
{
	public float x, y, z, w;
	private static Quaternion f_Of(N.Quaternion _q) => new Quaternion { x = _q.X, y = _q.Y, z = _q.Z, w = _q.W };
	public static Quaternion identity => new Quaternion { w = 1 };
	public static Quaternion Euler(float _x, float _y, float _z) => f_Of(N.Quaternion.CreateFromYawPitchRoll(_y * Mathf.Deg2Rad, _x * Mathf.Deg2Rad, _z * Mathf.Deg2Rad));

	public static Vector3 operator *(Quaternion _q, Vector3 _v)
	{
		N.Vector3 _r = N.Vector3.Transform(new N.Vector3(_v.x, _v.y, _v.z), new N.Quaternion(_q.x, _q.y, _q.z, _q.w));
		return new Vector3(_r.X, _r.Y, _r.Z);
	}
}

public struct Color
{
	public float r, g, b, a;
	public Color(float _r, float _g, float _b, float _a) { r = _r; g = _g; b = _b; a = _a; }
}

public static class Mathf
{
	public const float Deg2Rad = MathF.PI / 180f;
	public static float Abs(float _f) => MathF.Abs(_f);
	public static float Sign(float _f) => _f < 0 ? -1 : 1;
}

public static class Random
{
	private static readonly System.Random s_random = new System.Random();
	/// <summary>
	/// Never returns _max, as NextDouble stays below 1; Unity's float Range includes max.
	/// </summary>
	public static float Range(float _min, float _max) => _min + (float)s_random.NextDouble() * (_max - _min);
	public static int Range(int _min, int _max) => s_random.Next(_min, _max);
}

public static class Time { public static float deltaTime; }

public static class Debug { public static void Log(object _message) => Console.WriteLine(_message); }

public enum RuntimePlatform { LinuxPlayer }

public static class Application
{
	/// <summary>
	/// A plain field left at LinuxPlayer, whereas Unity reports the platform actually running.
	/// </summary>
	public static RuntimePlatform platform;
	public static void OpenURL(string _url) => Console.WriteLine("open " + _url);
}

// Each key is kept in a file of its own in the working directory.
public static class PlayerPrefs
{
	public static bool HasKey(string _key) => File.Exists("PlayerPrefs." + _key);
	public static int GetInt(string _key) => HasKey(_key) ? int.Parse(File.ReadAllText("PlayerPrefs." + _key)) : 0;
	public static void SetInt(string _key, int _value) => File.WriteAllText("PlayerPrefs." + _key, _value.ToString());
}

#pragma warning disable CS0660, CS0661
// As in Unity, a destroyed object compares equal to null.
public class Object
{
	internal bool m_destroyed;
	public virtual string name { get; set; }
	private static bool f_Alive(Object _o) => !ReferenceEquals(_o, null) && !((_o as Component)?.gameObject ?? _o).m_destroyed;
	public static bool operator ==(Object _a, Object _b) => f_Alive(_a) || f_Alive(_b) ? ReferenceEquals(_a, _b) : true;
	public static bool operator !=(Object _a, Object _b) => !(_a == _b);

	// An inactive original stands for a prefab: the copy is active. Its fields that point into the original point into the copy.
	public static GameObject Instantiate(GameObject _original, Vector3 _position, Quaternion _rotation)
	{
		GameObject _copy = new GameObject(_original.name + "(Clone)");
		List<Component> _from = _original.m_components;
		_copy.m_components.AddRange(_from.Skip(1).Select(_c => _c.f_Clone()));
		foreach(Component _clone in _copy.m_components.Skip(1))
		{
			_clone.gameObject = _copy;
			foreach(FieldInfo _field in _clone.GetType().GetFields(PlayerLoop.m_ALL).Where(_f => _from.Contains(_f.GetValue(_clone) as Component)))
			{
				_field.SetValue(_clone, _copy.m_components[_from.IndexOf((Component)_field.GetValue(_clone))]);
			}
			PlayerLoop.f_Call(_clone, "Awake");
		}
		// The copy keeps a default Transform, so the original's scale is not carried over as Unity
		// carries it.
		_copy.transform.position = _position;
		_copy.transform.rotation = _rotation;
		return _copy;
	}

	public static void Destroy(GameObject _object, float _delay) => _object.m_destroyAt = PlayerLoop.s_time + _delay;

	public static T[] FindObjectsOfType<T>() where T : Component => PlayerLoop.s_objects.Where(_o => _o.activeSelf).SelectMany(_o => _o.m_components).OfType<T>().ToArray();
}

public class Sprite : Object { }

public class AudioClip : Object { }

public class GameObject : Object
{
	internal List<Component> m_components = new();
	internal float m_destroyAt = float.MaxValue;
	public bool activeSelf { get; private set; } = true;
	public Transform transform => (Transform)m_components[0];
	public void SetActive(bool _active) => activeSelf = _active;
	public T GetComponent<T>() where T : Component => m_components.OfType<T>().FirstOrDefault();

	public GameObject(string _name)
	{
		name = _name;
		m_components.Add(new Transform { gameObject = this });
		PlayerLoop.s_objects.Add(this);
	}

	public T AddComponent<T>() where T : Component, new()
	{
		T _component = new T { gameObject = this };
		m_components.Add(_component);
		// Awake runs at once even on an inactive object; Unity waits until the object is
		// activated.
		PlayerLoop.f_Call(_component, "Awake");
		return _component;
	}

	/// <summary>
	/// A method that no component has is skipped silently; Unity's default reports a missing
	/// receiver as an error.
	/// </summary>
	public void SendMessage(string _method, object _value) => m_components.ToList().ForEach(_c => PlayerLoop.f_Call(_c, _method, _value));
}

public class Component : Object
{
	public GameObject gameObject { get; internal set; }
	public Transform transform => gameObject.transform;
	public override string name { get => gameObject.name; set => gameObject.name = value; }
	public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	internal Component f_Clone() => (Component)MemberwiseClone();
}

public class Transform : Component
{
	public Vector3 position;
	public Quaternion rotation = Quaternion.identity;
	public Vector3 localScale = Vector3.one;

	// In local space: the offset turns with the rotation.
	public void Translate(Vector3 _offset) => position = position + rotation * _offset;

	// Turns the forward axis (+z) toward the point: yaw about y, then pitch about x.
	public void LookAt(Vector3 _point)
	{
		Vector3 _d = _point - position;
		rotation = Quaternion.Euler(MathF.Atan2(-_d.y, new Vector3(_d.x, 0, _d.z).f_Length()) / Mathf.Deg2Rad, MathF.Atan2(_d.x, _d.z) / Mathf.Deg2Rad, 0);
	}
}

public class MonoBehaviour : Component
{
	// Runs to the first yield; the frame step resumes it.
	public void StartCoroutine(string _method) => PlayerLoop.f_Resume(this, (IEnumerator)PlayerLoop.f_Call(this, _method));
}

public class WaitForSeconds
{
	internal float m_seconds;
	public WaitForSeconds(float _seconds) { m_seconds = _seconds; }
}

public class SpriteRenderer : Component
{
	public Sprite sprite;
	public Color color = new Color(1, 1, 1, 1);
}

public class BoxCollider : Component
{
	public bool enabled = true;
	public Vector3 size = Vector3.one;

	internal bool f_Holds(Vector3 _point) => Mathf.Abs(_point.x - transform.position.x) * 2f <= size.x * Mathf.Abs(transform.localScale.x)
		&& Mathf.Abs(_point.y - transform.position.y) * 2f <= size.y * Mathf.Abs(transform.localScale.y);
}

public class AudioSource : Component
{
	public AudioClip clip;
	public void PlayOneShot(AudioClip _clip) => Console.WriteLine("played " + _clip.name);
	public void Play() => Console.WriteLine("started " + clip.name);
	public void Stop() => Console.WriteLine("stopped " + clip.name);
}

public struct Ray { public Vector3 origin; }

public struct RaycastHit { public BoxCollider collider; }

// Orthographic, looking along +z.
public class Camera : Component
{
	public static Camera main;
	public float orthographicSize;
	public int pixelWidth = 800, pixelHeight = 480;
	/// <summary>
	/// main is the camera that woke last, whatever its tag; Unity looks for the MainCamera tag.
	/// </summary>
	private void Awake() => main = this;
	public Ray ScreenPointToRay(Vector3 _pixel) => new Ray { origin = ScreenToWorldPoint(_pixel) };

	public Vector3 ScreenToWorldPoint(Vector3 _pixel) => transform.position + new Vector3(
		(_pixel.x * 2f / pixelWidth - 1f) * orthographicSize * pixelWidth / pixelHeight,
		(_pixel.y * 2f / pixelHeight - 1f) * orthographicSize, _pixel.z);
}

public static class Physics
{
	public static bool Raycast(Ray _ray, out RaycastHit _hit)
	{
		// Unity casts along a direction; here only the origin's x and y are tested against enabled
		// boxes, rotation ignored, lowest z winning.
		_hit = new RaycastHit { collider = Object.FindObjectsOfType<BoxCollider>().Where(_box => _box.enabled && _box.f_Holds(_ray.origin)).OrderBy(_box => _box.transform.position.z).FirstOrDefault() };
		return _hit.collider != null;
	}
}

// Mouse button 0 goes down or up for one frame; the example sets it.
public static class Input
{
	public static Vector3 mousePosition;
	internal static bool s_down, s_up;
	public static bool GetMouseButtonDown(int _button) => _button == 0 && s_down;
	public static bool GetMouseButtonUp(int _button) => _button == 0 && s_up;
}

// Each frame: Start where it is due, FixedUpdate, Update, coroutines, then the delayed destroys.
public static class PlayerLoop
{
	internal static List<GameObject> s_objects = new();
	internal static HashSet<Component> s_started = new();
	internal static List<(MonoBehaviour, IEnumerator, float)> s_routines = new();
	internal static float s_time;

	// Unloads the scene.
	public static void Clear()
	{
		s_objects.ForEach(_o => _o.m_destroyed = true);
		s_objects.Clear();
		s_started.Clear();
		s_routines.Clear();
	}

	public static void Step(float _deltaTime)
	{
		Time.deltaTime = _deltaTime;
		List<Component> _components = s_objects.SelectMany(_o => _o.m_components).ToList();
		// FixedUpdate runs exactly once per step; Unity runs it as often as the fixed timestep
		// fits the elapsed time.
		foreach(string _method in new[] { "Start", "FixedUpdate", "Update" })
		{
			foreach(Component _c in _components.Where(_c => _c.gameObject.activeSelf && (_method != "Start" || s_started.Add(_c))))
			{
				f_Call(_c, _method);
			}
		}
		s_time += _deltaTime;
		// Routines of inactive objects wait here and resume on reactivation; Unity stops them.
		List<(MonoBehaviour, IEnumerator, float)> _due = s_routines.Where(_r => _r.Item3 <= s_time && _r.Item1.gameObject.activeSelf).ToList();
		s_routines.RemoveAll(_due.Contains);
		_due.ForEach(_r => f_Resume(_r.Item1, _r.Item2));
		s_objects.RemoveAll(_o => _o.m_destroyed = _o.m_destroyAt <= s_time);
		Input.s_down = Input.s_up = false;
	}

	internal const BindingFlags m_ALL = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

	internal static object f_Call(Component _component, string _method, params object[] _args)
	{
		MethodInfo _info = _component.GetType().GetMethod(_method, m_ALL);
		return _info?.Invoke(_component, _info.GetParameters().Length == 0 ? null : _args);
	}

	internal static void f_Resume(MonoBehaviour _owner, IEnumerator _routine)
	{
		if(_routine.MoveNext())
		{
			// A routine started from Start or Update is filed before the clock advances, so a bare
			// yield resumes in that same step; Unity waits a frame.
			s_routines.Add((_owner, _routine, s_time + ((_routine.Current as WaitForSeconds)?.m_seconds ?? 0f)));
		}
	}
}
