// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour): components on objects, SendMessage, coroutines and Invoke. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		public string name;

		public static void Destroy(Object obj)
		{
			// Destroying a component here marks its whole GameObject as destroyed, unlike Unity,
			// which removes only that component.
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go != null) Engine.destroyed.Add(go);
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			go.transform.root.gameObject.keep = true;
		}

		// Clones the object with its components; the clone is active and awake.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be cloned here, and its children are not copied, unlike Unity,
			// which also clones a single component and copies whole hierarchies.
			GameObject source = (GameObject)original;
			GameObject clone = new GameObject(source.name + "(Clone)") { tag = source.tag, layer = source.layer };
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (Component c in source.components)
				if (!(c is Transform)) clone.components.Add(c.Copy(clone));
			Engine.Activate(clone);
			return clone;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		internal bool alive = true;
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) : this(name, null) { }

		public GameObject(string name, Transform parent)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			if (parent != null) transform.parent = parent;
			Engine.objects.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public bool activeInHierarchy => alive && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Animation animation => GetComponent<Animation>();
		public Renderer renderer => GetComponent<Renderer>();
		public Collider collider => GetComponent<Collider>();

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			if (!Engine.building && activeInHierarchy) Engine.Awake(c);
			return c;
		}

		public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy && !Engine.building) Engine.Activate(this);
		}

		public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
		public static GameObject FindWithTag(string tag) => Engine.objects.Find(o => o.tag == tag && o.activeInHierarchy);

		public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

		// Calls the named method, private ones too, on every component of this active object;
		// an IEnumerator method starts as a coroutine.
		public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!activeInHierarchy) return;
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				MethodInfo m = c is MonoBehaviour ? Engine.Method(c.GetType(), methodName) : null;
				if (m == null) continue;
				received = true;
				ParameterInfo[] ps = m.GetParameters();
				// A string argument is converted here to the receiver's parameter type, while
				// Unity passes the value as given.
				object[] args = ps.Length == 0 ? null : new[] { value is string s && ps[0].ParameterType != typeof(string)
					? Convert.ChangeType(s, ps[0].ParameterType, CultureInfo.InvariantCulture) : value };
				Engine.Call(c, m, args);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool awoken;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public AudioSource audio => gameObject.audio;
		public Animation animation => gameObject.animation;
		public Renderer renderer => gameObject.renderer;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public void SendMessage(string methodName, SendMessageOptions options) => gameObject.SendMessage(methodName, options);
		public void SendMessage(string methodName, object value, SendMessageOptions options) => gameObject.SendMessage(methodName, value, options);
		internal Component Copy(GameObject owner) { Component c = (Component)MemberwiseClone(); c.gameObject = owner; c.awoken = false; return c; }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			c.Step();
			if (!c.done) Engine.coroutines.Add(c);
			return c;
		}

		// Calls the named method after time seconds, then every repeatRate seconds of scaled time.
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invoke { owner = this, method = Engine.Method(GetType(), methodName), next = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.owner == this && i.method.Name == methodName);
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object waiting;
		internal bool done;

		internal bool Ready()
		{
			if (waiting is WaitForSeconds w) return Time.time >= w.until;
			if (waiting is AsyncOperation a) return a.isDone;
			return true;
		}

		internal void Step()
		{
			if (!routine.MoveNext()) { done = true; return; }
			waiting = routine.Current;
			if (waiting is WaitForSeconds w) w.until = Time.time + w.seconds;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		internal float until;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
