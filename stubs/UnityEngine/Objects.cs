// A stand-in for Unity (UnityEngine): game objects and the components that the game's scripts call.
// Nothing is drawn or heard: what a player would see or hear is written as a line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object {
	public string name;
	internal bool dead;
	public static implicit operator bool(Object o) => o != null && !o.dead;
	public static void Destroy(Object obj, float t = 0) => Player.doomed.Add((obj, Time.time + t));
	public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation){
		var clone = Copy((GameObject)original, "(Clone)");
		clone.transform.position = position;
		return clone;
	}
	static GameObject Copy(GameObject original, string suffix){
		var clone = new GameObject(original.name + suffix){ tag = original.tag, activeSelf = original.activeSelf };
		clone.components = original.components.Select(c => c.Clone(clone)).ToList();
		clone.transform = (Transform)clone.components[0];
		foreach(var child in original.transform.children) Copy(child.gameObject, "").transform.parent = clone.transform;
		return clone;
	}
}

public class GameObject : Object {
	public static List<GameObject> all = new();
	public List<Component> components = new();
	public Transform transform;
	public string tag = "Untagged";
	public bool activeSelf = true;
	internal bool kept;

	public GameObject(string name = "New Game Object"){
		this.name = name;
		AddComponent<Transform>();
		all.Add(this);
	}
	public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
	public void SetActive(bool value) => activeSelf = value;
	public T AddComponent<T>() where T : Component, new(){
		var c = new T{ gameObject = this };
		if(c is Transform t){
			if(transform != null) components.RemoveAt(0);
			components.Insert(0, transform = t);
		}
		else components.Add(c);
		return c;
	}
	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	public void SendMessage(string methodName, object value = null){
		foreach(var b in components.OfType<MonoBehaviour>().ToList()) b.Call(methodName, value);
	}
	public static GameObject Find(string name) => all.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
	public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
	public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public string tag => gameObject.tag;
	public T GetComponent<T>() => gameObject.GetComponent<T>();
	internal virtual Component Clone(GameObject owner){
		var c = (Component)MemberwiseClone();
		c.gameObject = owner;
		return c;
	}
}

public class Transform : Component {
	public Vector3 position, eulerAngles, localScale = new Vector3(1, 1, 1);
	internal List<Transform> children = new();
	Transform parentTransform;
	public Transform parent {
		get => parentTransform;
		set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
	}
	public int childCount => children.Count;
	public Transform GetChild(int index) => children[index];
	public void Rotate(Vector3 eulers) => eulerAngles += eulers;
	internal override Component Clone(GameObject owner){
		var t = (Transform)base.Clone(owner);
		t.children = new();
		t.parentTransform = null;
		return t;
	}
}

public class RectTransform : Transform {
	public Vector2 anchoredPosition;
}

public class MonoBehaviour : Component {
	internal bool started;
	public void StartCoroutine(IEnumerator routine) => Player.Resume(this, routine);
	internal void Call(string methodName, object value = null){
		var m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		m?.Invoke(this, m.GetParameters().Length == 0 ? null : [value]);
	}
}

public class WaitForSeconds {
	internal float seconds;
	public WaitForSeconds(float seconds){ this.seconds = seconds; }
}

public class Camera : Component {
	public float orthographicSize = 5;
	public float aspect => Player.width / Player.height;
	public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
	public Vector3 ScreenToWorldPoint(Vector3 position) => new Vector3(
		transform.position.x + (position.x / Player.width - 0.5f) * 2 * orthographicSize * aspect,
		transform.position.y + (position.y / Player.height - 0.5f) * 2 * orthographicSize,
		transform.position.z + position.z);
}

public class Rigidbody2D : Component {
	public Vector2 velocity;
	public bool isKinematic;
	public float drag;
	internal Vector2 force;
	public void AddForce(Vector2 force) => this.force += force;
	public void MovePosition(Vector2 position) => transform.position = position;
}

public class Collider2D : Component {
	public bool isTrigger;
	public Bounds bounds => new Bounds{ center = transform.position, size = transform.localScale };
}

public class CircleCollider2D : Collider2D {}

public class PolygonCollider2D : Collider2D {}

public class Collision2D {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
}

public class Sprite : Object {}

public class AudioClip : Object {}

public class SpriteRenderer : Component {
	public Sprite sprite;
}

public class TrailRenderer : Component {
	public bool enabled = true;
}

public class MeshRenderer : Component {
	public string sortingLayerName = "Default";
}

public class Canvas : Component {
	public int sortingOrder;
}

public class CanvasGroup : Component {
	public float alpha = 1;
	public bool interactable = true, blocksRaycasts = true;
}

public class Animator : Component {
	public void Play(string stateName) => Console.WriteLine(gameObject.name + " plays " + stateName);
}

public class AudioSource : Component {
	public float volume = 1;
	public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound " + clip.name);
}
