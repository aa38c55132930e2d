// A stand-in for Unity's player loop: fixed-step frames, coroutines, plain 2D physics and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public static class Player {
	public const float step = 0.02f, width = 800, height = 600;
	public static Dictionary<string, Action> scenes = new();
	public static string scene;
	internal static string next;
	internal static List<(Object obj, float at)> doomed = new();
	static List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new();
	static HashSet<(Collider2D, Collider2D)> touching = new();

	public static void Start(string first){
		GameObject.all.Clear();
		doomed.Clear();
		routines.Clear();
		Input.pressed.Clear();
		Input.mousePosition = new Vector3(width / 2, height / 2, 0);
		Time.time = 0;
		Load(first);
	}

	public static void Frame(){
		Time.time += step;
		Time.timeSinceLevelLoad += step;
		Input.down = Input.pressed;
		Input.pressed = new();
		foreach(var b in Behaviours().Where(b => !b.started)){
			b.started = true;
			b.Call("Awake");
			b.Call("Start");
		}
		foreach(var b in Behaviours().Where(b => b.started)) b.Call("Update");
		foreach(var r in routines.Where(r => r.at <= Time.time).ToList()){
			routines.Remove(r);
			if(r.owner) Resume(r.owner, r.routine);
		}
		Physics();
		foreach(var d in doomed.Where(d => d.at <= Time.time).ToList()){
			doomed.Remove(d);
			Remove(d.obj);
		}
		if(next != null) Load(next);
	}

	internal static void Resume(MonoBehaviour owner, IEnumerator routine){
		if(routine.MoveNext()) routines.Add((owner, routine, Time.time + ((WaitForSeconds)routine.Current).seconds));
	}

	static List<MonoBehaviour> Behaviours() => GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

	static void Physics(){
		var live = GameObject.all.Where(g => g.activeInHierarchy).ToList();
		foreach(var body in live.Select(g => g.GetComponent<Rigidbody2D>()).Where(b => b != null)){
			if(!body.isKinematic){
				body.velocity = (body.velocity + body.force * step) * (1 - body.drag * step);
				body.transform.position = (Vector2)body.transform.position + body.velocity * step;
			}
			body.force = Vector2.zero;
		}
		var colliders = live.SelectMany(g => g.components.OfType<Collider2D>()).ToList();
		var now = new HashSet<(Collider2D, Collider2D)>();
		for(int i = 0; i < colliders.Count; i++){
			for(int j = i + 1; j < colliders.Count; j++){
				Collider2D a = colliders[i], b = colliders[j];
				Bounds p = a.bounds, q = b.bounds;
				if(a.gameObject == b.gameObject || !(Moves(a) || Moves(b))
					|| Math.Abs(p.center.x - q.center.x) * 2 > p.size.x + q.size.x || Math.Abs(p.center.y - q.center.y) * 2 > p.size.y + q.size.y) continue;
				now.Add((a, b));
				bool trigger = a.isTrigger || b.isTrigger;
				string message = (trigger ? "OnTrigger" : "OnCollision") + (touching.Contains((a, b)) ? "Stay2D" : "Enter2D");
				a.gameObject.SendMessage(message, trigger ? b : new Collision2D{ gameObject = b.gameObject });
				b.gameObject.SendMessage(message, trigger ? a : new Collision2D{ gameObject = a.gameObject });
			}
		}
		touching = now;
	}

	static bool Moves(Collider2D c) => c.GetComponent<Rigidbody2D>() is { isKinematic: false };

	static void Remove(Object obj){
		if(!obj) return;
		obj.dead = true;
		if(obj is Component c) c.gameObject.components.Remove(c);
		if(obj is GameObject g){
			GameObject.all.Remove(g);
			g.transform.parent = null;
			foreach(var k in g.components) k.dead = true;
			foreach(var child in g.transform.children.ToList()) Remove(child.gameObject);
		}
	}

	static void Load(string name){
		foreach(var g in GameObject.all.Where(g => g.transform.parent == null && !g.kept).ToList()) Remove(g);
		scene = name;
		next = null;
		Console.WriteLine("scene " + name);
		scenes[name]();
		Time.timeSinceLevelLoad = 0;
		foreach(var b in Behaviours()) b.Call("OnLevelWasLoaded");
	}
}
