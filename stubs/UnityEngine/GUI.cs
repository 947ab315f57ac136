// Stand-in for the Unity engine: immediate-mode GUI that records what it draws and takes one click a frame.
using System.Collections.Generic;

namespace UnityEngine {
	public class GUISkin : Object { }

	public class GUIStyle {
		public string name;
		public static implicit operator GUIStyle(string name) { return new GUIStyle { name = name }; }
	}

	public static class GUI {
		/// <summary>One thing drawn this frame: its kind, text or texture name, and screen rect.</summary>
		public class Item {
			public string kind, text;
			public Rect rect;
			public override string ToString() { return kind + " \"" + text + "\" " + rect; }
		}
		public static GUISkin skin;
		internal static List<Item> items = new List<Item>();
		static Stack<Vector2> groups = new Stack<Vector2>();
		static Vector2 offset;
		static Vector2? click;
		static int textAreas, focus = -1;

		internal static void beginFrame(Vector2? clickAt) {
			items = new List<Item>();
			groups.Clear();
			offset = new Vector2(0, 0);
			click = clickAt;
			textAreas = 0;
			if (clickAt.HasValue) focus = -1;
		}
		static Item record(string kind, Rect position, string text) {
			Item item = new Item { kind = kind, text = text, rect = new Rect(position.x + offset.x, position.y + offset.y, position.width, position.height) };
			items.Add(item);
			return item;
		}
		/// <summary>The first control under the click takes it.</summary>
		static bool take(Item item) {
			if (!click.HasValue || !item.rect.Contains(click.Value)) return false;
			click = null;
			return true;
		}

		public static void Label(Rect position, string text) { record("Label", position, text); }
		public static void Label(Rect position, string text, GUIStyle style) { Label(position, text); }
		public static void Box(Rect position, string text) { record("Box", position, text); }
		public static bool Button(Rect position, string text) { return take(record("Button", position, text)); }
		/// <summary>A click gives it keyboard focus; the focused one takes the typed text, at most maxLength characters.</summary>
		public static string TextArea(Rect position, string text, int maxLength) {
			Item item = record("TextArea", position, text);
			int id = textAreas++;
			if (take(item)) focus = id;
			if (focus != id) return text;
			foreach (char ch in Input.inputString)
				text = ch == '\b' ? (text.Length > 0 ? text.Substring(0, text.Length - 1) : text) : text + ch;
			if (text.Length > maxLength) text = text.Substring(0, maxLength);
			item.text = text;
			return text;
		}
		public static void DrawTexture(Rect position, Texture image) { record("DrawTexture", position, image == null ? "(none)" : image.name); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { DrawTexture(position, image); }
		/// <summary>Groups nest: what is inside is offset by each group's corner.</summary>
		public static void BeginGroup(Rect position) {
			groups.Push(offset);
			offset = new Vector2(offset.x + position.x, offset.y + position.y);
		}
		public static void EndGroup() { offset = groups.Pop(); }
	}
}
