// Stand-in for the Unity engine: Resources, TextAsset and the prefab files (JSON) under Engine.ContentRoot.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		internal string m_Text = "";
		public string text { get { return m_Text; } }
	}

	public static class Resources
	{
		static readonly Dictionary<string, GameObject> s_Prefabs = new Dictionary<string, GameObject>();
		static readonly object s_Fail = new object();
		const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		internal static void ClearCache() { s_Prefabs.Clear(); }

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		/// <summary>path.txt is a TextAsset, path.json a prefab (a template outside the scene), a missing image a blank Texture2D,
		/// a render texture a new screen-sized RenderTexture.</summary>
		public static Object Load(string path, Type type)
		{
			if (Engine.ContentRoot == null) { Debug.LogError("Resources.Load(\"" + path + "\"): Engine.ContentRoot is not set"); return null; }
			string file = Path.Combine(Engine.ContentRoot, path);
			// Only a .txt file becomes a TextAsset here; Unity also loads files such as .json,
			// .xml, .bytes and .csv as TextAssets, while in this stub a .json file is read as a
			// prefab instead.
			if (type.IsAssignableFrom(typeof(TextAsset)) && File.Exists(file + ".txt"))
				return new TextAsset { name = Path.GetFileName(path), m_Text = File.ReadAllText(file + ".txt") };
			if ((type.IsAssignableFrom(typeof(GameObject)) || typeof(Component).IsAssignableFrom(type)) && File.Exists(file + ".json"))
			{
				GameObject g = LoadPrefab(file + ".json");
				return typeof(Component).IsAssignableFrom(type) ? g.GetComponent(type) : g;
			}
			// Any path yields a new RenderTexture here, even with no file behind it; Unity returns
			// the stored asset with its own settings, or null when none exists.
			if (type == typeof(RenderTexture))
				return new RenderTexture(Screen.width, Screen.height, 24) { name = Path.GetFileName(path) };
			if (typeof(Texture).IsAssignableFrom(type) && type.IsAssignableFrom(typeof(Texture2D)))
			{
				// Unity returns null for a path with no asset, while this stub gives a 2 by 2
				// texture that only loads the PNG when that file exists.
				Texture2D tex = new Texture2D(2, 2) { name = Path.GetFileName(path) };
				if (File.Exists(file + ".png")) tex.LoadImage(File.ReadAllBytes(file + ".png"));
				return tex;
			}
			return null;
		}

		/// <summary>
		/// Both do nothing here; Unity frees the asset or the unreferenced assets, and there
		/// UnloadUnusedAssets returns an AsyncOperation rather than void.
		/// </summary>
		public static void UnloadAsset(Object assetToUnload) { }
		public static void UnloadUnusedAssets() { }

		static GameObject LoadPrefab(string file)
		{
			GameObject root;
			if (s_Prefabs.TryGetValue(file, out root) && root != null) return root;
			JsonDocumentOptions options = new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true };
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file), options))
			{
				List<KeyValuePair<Component, JsonElement>> pending = new List<KeyValuePair<Component, JsonElement>>();
				root = Build(doc.RootElement, null, pending, file);
				s_Prefabs[file] = root;
				foreach (KeyValuePair<Component, JsonElement> p in pending) SetMembers(p.Key, p.Value, root, true, file);
			}
			return root;
		}

		static GameObject Build(JsonElement e, Transform parent, List<KeyValuePair<Component, JsonElement>> pending, string file)
		{
			JsonElement v;
			GameObject g = new GameObject(e.TryGetProperty("name", out v) ? v.GetString() : "GameObject", false);
			if (e.TryGetProperty("tag", out v)) g.tag = v.GetString();
			if (e.TryGetProperty("layer", out v)) g.layer = v.ValueKind == JsonValueKind.String ? LayerMask.NameToLayer(v.GetString()) : v.GetInt32();
			if (e.TryGetProperty("active", out v)) g.m_ActiveSelf = v.GetBoolean();
			Transform t = g.transform;
			if (e.TryGetProperty("position", out v)) t.m_LocalPosition = (Vector3)ToValue(v, typeof(Vector3), null, file);
			if (e.TryGetProperty("rotation", out v)) t.m_LocalRotation = (Quaternion)ToValue(v, typeof(Quaternion), null, file);
			if (e.TryGetProperty("scale", out v)) t.m_LocalScale = (Vector3)ToValue(v, typeof(Vector3), null, file);
			t.m_Parent = parent;
			if (parent != null) parent.m_Children.Add(t);
			if (e.TryGetProperty("components", out v))
				foreach (JsonElement c in v.EnumerateArray())
				{
					JsonElement tn;
					string typeName = c.TryGetProperty("type", out tn) ? tn.GetString() : null;
					Type type = typeName == null ? null : Engine.FindType(typeName);
					if (type == null || !typeof(Component).IsAssignableFrom(type)) { Debug.LogError(file + ": unknown component type '" + typeName + "'"); continue; }
					pending.Add(new KeyValuePair<Component, JsonElement>(Engine.AddRaw(g, type), c));
				}
			foreach (Component c in g.m_Components.ToArray())
				foreach (RequireComponent r in c.GetType().GetCustomAttributes(typeof(RequireComponent), true))
					if (g.GetComponent(r.m_Type0) == null) Engine.AddRaw(g, r.m_Type0);
			if (e.TryGetProperty("children", out v))
				foreach (JsonElement c in v.EnumerateArray()) Build(c, t, pending, file);
			return g;
		}

		static void SetMembers(object target, JsonElement obj, GameObject root, bool isComponent, string file)
		{
			Type type = target.GetType();
			foreach (JsonProperty p in obj.EnumerateObject())
			{
				if (isComponent && p.Name == "type") continue;
				FieldInfo f = null;
				for (Type t = type; t != null && f == null; t = t.BaseType) f = t.GetField(p.Name, Members | BindingFlags.DeclaredOnly);
				PropertyInfo pi = f != null ? null : type.GetProperty(p.Name, Members);
				if (f == null && (pi == null || !pi.CanWrite)) { Debug.LogWarning(file + ": " + type.Name + " has no member '" + p.Name + "'"); continue; }
				Type mt = f != null ? f.FieldType : pi.PropertyType;
				object old = f != null ? f.GetValue(target) : (pi.CanRead ? pi.GetValue(target) : null);
				object value;
				try { value = ToValue(p.Value, mt, root, file, old); }
				catch (Exception ex) { Debug.LogWarning(file + ": " + type.Name + "." + p.Name + ": " + ex.Message); continue; }
				if (value == s_Fail) { Debug.LogWarning(file + ": " + type.Name + "." + p.Name + ": cannot read " + p.Value.GetRawText()); continue; }
				if (f != null) f.SetValue(target, value); else pi.SetValue(target, value);
			}
		}

		static float[] Floats(JsonElement v) { return v.EnumerateArray().Select(x => (float)x.GetDouble()).ToArray(); }

		static object ToValue(JsonElement v, Type t, GameObject root, string file, object old = null)
		{
			if (v.ValueKind == JsonValueKind.Null) return t.IsValueType ? Activator.CreateInstance(t) : null;
			if (t == typeof(string)) return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
			if (t.IsEnum) return v.ValueKind == JsonValueKind.String ? Enum.Parse(t, v.GetString()) : Enum.ToObject(t, v.GetInt64());
			if (t == typeof(bool)) return v.ValueKind == JsonValueKind.String ? bool.Parse(v.GetString()) : v.GetBoolean();
			if (t.IsPrimitive || t == typeof(decimal))
				return Convert.ChangeType(v.ValueKind == JsonValueKind.String ? (object)v.GetString() : v.GetDouble(), t, CultureInfo.InvariantCulture);
			if (v.ValueKind == JsonValueKind.Array && t.IsValueType && t.Namespace == "UnityEngine")
			{
				float[] f = Floats(v);
				float F(int i, float d) { return i < f.Length ? f[i] : d; }
				if (t == typeof(Vector2)) return new Vector2(F(0, 0f), F(1, 0f));
				if (t == typeof(Vector3)) return new Vector3(F(0, 0f), F(1, 0f), F(2, 0f));
				if (t == typeof(Vector4)) return new Vector4(F(0, 0f), F(1, 0f), F(2, 0f), F(3, 0f));
				if (t == typeof(Color)) return new Color(F(0, 0f), F(1, 0f), F(2, 0f), F(3, 1f));
				if (t == typeof(Rect)) return new Rect(F(0, 0f), F(1, 0f), F(2, 0f), F(3, 0f));
				if (t == typeof(Quaternion)) return f.Length == 4 ? new Quaternion(f[0], f[1], f[2], f[3]) : Quaternion.Euler(F(0, 0f), F(1, 0f), F(2, 0f));
			}
			if (typeof(Object).IsAssignableFrom(t) && v.ValueKind == JsonValueKind.String) return Reference(v.GetString(), t, root, file);
			if (v.ValueKind == JsonValueKind.Array && t.IsArray)
			{
				JsonElement[] items = v.EnumerateArray().ToArray();
				Array a = Array.CreateInstance(t.GetElementType(), items.Length);
				for (int i = 0; i < items.Length; i++) a.SetValue(ToValue(items[i], t.GetElementType(), root, file), i);
				return a;
			}
			if (v.ValueKind == JsonValueKind.Array && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(t);
				foreach (JsonElement x in v.EnumerateArray()) list.Add(ToValue(x, t.GetGenericArguments()[0], root, file));
				return list;
			}
			if (v.ValueKind == JsonValueKind.Object && !typeof(Object).IsAssignableFrom(t) && !t.IsAbstract)
			{
				object o = old ?? (t.GetConstructor(Members, null, Type.EmptyTypes, null) != null ? Activator.CreateInstance(t, true)
					: System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t));
				SetMembers(o, v, root, false, file);
				return o;
			}
			if (t == typeof(object))
				return v.ValueKind == JsonValueKind.String ? v.GetString() : v.ValueKind == JsonValueKind.Number ? (object)v.GetDouble()
					: v.ValueKind == JsonValueKind.True ? true : v.ValueKind == JsonValueKind.False ? (object)false : s_Fail;
			return s_Fail;
		}

		/// "@path" is a Resources asset; any other string the path of an object in the same file ("" is the root).
		static Object Reference(string s, Type t, GameObject root, string file)
		{
			if (s.StartsWith("@"))
			{
				bool needsPrefab = t == typeof(GameObject) || t == typeof(Transform) || typeof(Component).IsAssignableFrom(t);
				Object asset = Load(s.Substring(1), needsPrefab ? typeof(GameObject) : t);
				if (asset == null) Debug.LogWarning(file + ": no asset '" + s + "'");
				return asset is GameObject && t != typeof(GameObject) && t != typeof(Object) ? ((GameObject)asset).GetComponent(t) : asset;
			}
			Transform tr = root == null ? null : s == "" ? root.transform : root.transform.Find(s);
			if (tr == null) { Debug.LogWarning(file + ": no object at path '" + s + "'"); return null; }
			if (t == typeof(GameObject) || t == typeof(Object)) return tr.gameObject;
			Component c = tr.gameObject.GetComponent(t);
			if (c == null) Debug.LogWarning(file + ": '" + s + "' has no " + t.Name);
			return c;
		}
	}
}
