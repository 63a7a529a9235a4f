// Stand-in for the engine's player loop: the hooks that the host (example/) calls to play the
// engine. It holds the scene's objects, runs a frame, and empties the scene for a level load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public double resumeAt;
		}

		public static List<GameObject> objects = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();
		static HashSet<(GameObject, GameObject)> contacts = new HashSet<(GameObject, GameObject)>();
		static int frame;
		static double time;

		public static void Clear() {
			objects.Clear();
			routines.Clear();
			contacts.Clear();
		}

		/// <summary>
		/// Awake, Start, contacts, Update, LateUpdate, coroutines; then destroyed objects leave the scene.
		/// </summary>
		public static void Frame(float step) {
			Time.deltaTime = step * Time.timeScale;
			time += Time.deltaTime;
			frame++;
			foreach(GameObject o in objects.ToArray())
				foreach(Component c in o.components.ToArray())
					if(!c.awoken) {
						c.awoken = true;
						Send(c, "Awake");
					}
			foreach(Behaviour b in Behaviours())
				if(!b.started) {
					b.started = true;
					Send(b, "Start");
				}
			Contacts();
			foreach(Behaviour b in Behaviours())
				if(b.started)
					Send(b, "Update");
			foreach(Behaviour b in Behaviours())
				if(b.started)
					Send(b, "LateUpdate");
			foreach(Routine r in routines.ToArray())
				if(!objects.Contains(r.owner.gameObject))
					routines.Remove(r);
				else if(r.frame < frame && time >= r.resumeAt)
					Step(r);
			objects.RemoveAll(o => o.destroyed);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) {
			Step(new Routine { owner = owner, body = body });
		}

		// Runs the coroutine to its next yield: null waits one frame, WaitForSeconds that much scaled time.
		static void Step(Routine r) {
			routines.Remove(r);
			if(!r.body.MoveNext())
				return;
			r.frame = frame;
			r.resumeAt = r.body.Current is WaitForSeconds wait ? time + wait.seconds : time;
			routines.Add(r);
		}

		// Enabled behaviours on active objects.
		static List<Behaviour> Behaviours() {
			List<Behaviour> found = new List<Behaviour>();
			foreach(GameObject o in objects.ToArray())
				if(o.activeInHierarchy)
					foreach(Component c in o.components.ToArray())
						if(c is Behaviour b && b.enabled)
							found.Add(b);
			return found;
		}

		// Two active objects with a Rigidbody touch within 0.5 on x and 1 on z; OnCollisionEnter is
		// sent once, when the contact begins.
		static void Contacts() {
			List<GameObject> bodies = objects.FindAll(o => o.activeInHierarchy && o.GetComponent<Rigidbody>() != null);
			HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();
			for(int i = 0; i < bodies.Count; i++)
				for(int j = i + 1; j < bodies.Count; j++) {
					Vector3 d = bodies[i].transform.position - bodies[j].transform.position;
					if(Math.Abs(d.x) >= 0.5f || Math.Abs(d.z) >= 1)
						continue;
					touching.Add((bodies[i], bodies[j]));
					if(contacts.Contains((bodies[i], bodies[j])))
						continue;
					Collide(bodies[i], bodies[j]);
					Collide(bodies[j], bodies[i]);
				}
			contacts = touching;
		}

		static void Collide(GameObject self, GameObject other) {
			foreach(Component c in self.components.ToArray())
				if(c is MonoBehaviour)
					Send(c, "OnCollisionEnter", new Collision { gameObject = other });
		}

		// Event methods are private and found by name.
		static void Send(Component c, string name, params object[] args) {
			MethodInfo method = c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(method != null)
				method.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}
