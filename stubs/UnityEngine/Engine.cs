// Stand-in for the Unity engine: the frame loop. Engine is the one API that Unity does not have;
// the host (example/) registers its scenes, makes its prefabs and feeds input through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public const float step = 0.02f;
		internal static int frame;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> components = new List<Component>();
		internal static List<Object> doomed = new List<Object>();
		static List<Coroutine> routines = new List<Coroutine>();
		static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		internal static string pendingLevel;

		/// <summary>The pointer's world point: the camera looks down the z axis at the board, one unit a cell.</summary>
		public static Vector3 pointer = new Vector3(-100, -100, 0);
		/// <summary>The left button's state.</summary>
		public static bool mouseDown;
		internal static bool mouseReleased;
		static bool mouseWasDown;
		static GameObject hovered;
		static Vector2? click;
		static string typed = "";
		internal static string typedNow = "";

		/// <summary>What the GUI drew in the last frame: the screen.</summary>
		public static List<GUI.Item> drawn { get { return GUI.items; } }

		public static void AddLevel(string name, Action build) { levels[name] = build; }
		/// <summary>Destroys every scene object and builds the named scene now.</summary>
		public static void LoadLevel(string name) {
			foreach (GameObject g in objects) g.destroyed = true;
			objects.Clear();
			components.Clear();
			routines.Clear();
			doomed.Clear();
			hovered = null;
			pendingLevel = null;
			levels[name]();
		}
		/// <summary>A prefab: an asset outside the scene.</summary>
		public static GameObject Prefab(string name) { return new GameObject(name, false); }
		/// <summary>A click at a screen point for the GUI in the next frame.</summary>
		public static void Click(float x, float y) { click = new Vector2(x, y); }
		/// <summary>Text typed in the next frame, '\b' for backspace.</summary>
		public static void Type(string text) { typed += text; }

		public static void Frame() {
			mouseReleased = mouseWasDown && !mouseDown;
			mouseWasDown = mouseDown;
			typedNow = typed;
			typed = "";
			bool any = true;
			while (any) {
				any = false;
				foreach (MonoBehaviour b in behaviours(false)) {
					b.started = true;
					send(b, "Start");
					any = true;
				}
			}
			mouseMessages();
			foreach (MonoBehaviour b in behaviours(true)) send(b, "Update");
			foreach (Coroutine r in routines.ToList())
				if (r.owner.dead) routines.Remove(r);
				else if (r.frame < frame && Time.time >= r.wakeAt) resume(r);
			GUI.beginFrame(click);
			click = null;
			foreach (MonoBehaviour b in behaviours(true)) send(b, "OnGUI");
			endFrame();
			frame++;
		}

		static List<MonoBehaviour> behaviours(bool started) {
			return components.OfType<MonoBehaviour>().Where(b => b.started == started && b.enabled && !b.dead).ToList();
		}

		/// <summary>Calls the script's own method by name; what it throws is logged and the frame goes on.</summary>
		static void send(MonoBehaviour b, string message) {
			MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, System.Type.EmptyTypes, null);
			if (m == null || b.dead || !b.enabled) return;
			try {
				m.Invoke(b, null);
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine(e.InnerException);
			}
		}

		/// <summary>OnMouseOver to the scripts of the object whose box is under the pointer, nearest the camera first; OnMouseExit when the pointer leaves it.</summary>
		static void mouseMessages() {
			GameObject hit = null;
			foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>()) {
				Vector3 p = box.transform.position, s = box.transform.localScale;
				if (Math.Abs(pointer.x - p.x) <= Math.Abs(s.x) / 2 && Math.Abs(pointer.y - p.y) <= Math.Abs(s.y) / 2 && (hit == null || p.z < hit.transform.position.z))
					hit = box.gameObject;
			}
			if (hovered != null && hovered != hit) sendAll(hovered, "OnMouseExit");
			hovered = hit;
			if (hit != null) sendAll(hit, "OnMouseOver");
		}
		static void sendAll(GameObject g, string message) {
			foreach (MonoBehaviour b in g.comps.OfType<MonoBehaviour>().Where(b => b.started).ToList()) send(b, message);
		}

		internal static Coroutine startCoroutine(MonoBehaviour owner, IEnumerator routine) {
			Coroutine r = new Coroutine { owner = owner, routine = routine };
			routines.Add(r);
			resume(r);
			return r;
		}
		internal static void stopCoroutines(MonoBehaviour owner) { routines.RemoveAll(r => ReferenceEquals(r.owner, owner)); }
		/// <summary>null waits a frame, WaitForSeconds that much game time.</summary>
		static void resume(Coroutine r) {
			try {
				if (!r.routine.MoveNext()) {
					routines.Remove(r);
					return;
				}
			} catch (Exception e) {
				Console.Error.WriteLine(e);
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.routine.Current as WaitForSeconds;
			r.frame = frame;
			r.wakeAt = wait == null ? 0 : Time.time + wait.seconds;
		}

		static void endFrame() {
			// The scripts destroy whole objects only.
			foreach (GameObject g in doomed.OfType<GameObject>().ToList()) {
				if (!g) continue;
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
				kill(g);
			}
			doomed.Clear();
			objects.RemoveAll(g => g.dead);
			components.RemoveAll(c => c.dead);
			if (pendingLevel != null) LoadLevel(pendingLevel);
		}
		static void kill(GameObject g) {
			g.destroyed = true;
			foreach (Transform child in g.ownTransform.children) kill(child.attachedTo);
		}
	}
}
