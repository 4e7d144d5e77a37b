// Part of the engine stand-in: Instantiate's copy of an object hierarchy, with serialized fields copied and inner references remapped.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Cloner
	{
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static Object Instantiate(Object original, Transform parent, bool setPose, Vector3 position, Quaternion rotation)
		{
			if (!Object.Alive(original))
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject src = original as GameObject;
			if (src == null && original is Component)
			{
				src = ((Component)original).gameObject;
			}
			if (src == null)
			{
				Object asset = original.CloneAsset();
				asset.name = original.name + "(Clone)";
				return asset;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<GameObject> sources = new List<GameObject>();
			Engine.CollectHierarchy(src, sources, true);
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			foreach (GameObject s in sources)
			{
				GameObject copy = new GameObject(s.name);
				copy.m_ActiveSelf = s.m_ActiveSelf;
				copy.tag = s.tag;
				copy.layer = s.layer;
				copy.transform.CopyLocal(s.transform);
				map[s] = copy;
				map[s.transform] = copy.transform;
				if (s != src)
				{
					Transform p = ((GameObject)map[s.transform.m_Parent.m_GameObject]).transform;
					copy.transform.m_Parent = p;
					p.m_Children.Add(copy.transform);
				}
				foreach (Component c in s.m_Components)
				{
					if (c is Transform || c.m_Destroyed)
					{
						continue;
					}
					Component n = (Component)Activator.CreateInstance(c.GetType(), true);
					n.m_GameObject = copy;
					copy.m_Components.Add(n);
					map[c] = n;
					pairs.Add(new KeyValuePair<Component, Component>(c, n));
				}
			}
			foreach (KeyValuePair<Component, Component> p in pairs)
			{
				CopyComponent(p.Key, p.Value, map);
			}
			GameObject root = (GameObject)map[src];
			root.name = src.name + "(Clone)";
			if (parent != null)
			{
				root.transform.m_Parent = parent;
				parent.m_Children.Add(root.transform);
			}
			if (setPose)
			{
				root.transform.position = position;
				root.transform.rotation = rotation;
			}
			else if (parent == null)
			{
				root.transform.position = src.transform.position;
				root.transform.rotation = src.transform.rotation;
			}
			if (parent != null && parent.m_GameObject.m_IsPrefab)
			{
				Engine.MarkPrefab(root, true);
			}
			foreach (KeyValuePair<Component, Component> p in pairs)
			{
				Engine.Register(p.Value);
			}
			if (root.activeInHierarchy)
			{
				Engine.Activated(root);
			}
			return original is Component ? map[original] : root;
		}

		static void CopyComponent(Component src, Component dst, Dictionary<Object, Object> map)
		{
			Behaviour b = src as Behaviour;
			if (b != null)
			{
				((Behaviour)dst).m_Enabled = b.m_Enabled;
			}
			Type stop = src is MonoBehaviour ? typeof(MonoBehaviour) : typeof(Behaviour);
			for (Type t = src.GetType(); t != null && t != stop && t != typeof(Component); t = t.BaseType)
			{
				bool engineType = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(Fields))
				{
					if (engineType ? !f.IsStatic && !f.IsInitOnly && !f.IsLiteral && !f.IsDefined(typeof(NonSerializedAttribute), false) : Serialized(f))
					{
						f.SetValue(dst, CopyValue(f.GetValue(src), map, 0));
					}
				}
			}
		}

		// Unity's rule: public or [SerializeField], of a type the engine serializes.
		static bool Serialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false))
			{
				return false;
			}
			if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true))
			{
				return false;
			}
			return SerializableType(f.FieldType);
		}

		static bool SerializableType(Type t)
		{
			if (t.IsPrimitive || t == typeof(string) || t.IsEnum || typeof(Object).IsAssignableFrom(t))
			{
				return true;
			}
			if (t.IsArray)
			{
				return t.GetArrayRank() == 1 && SerializableType(t.GetElementType());
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				return SerializableType(t.GetGenericArguments()[0]);
			}
			if (t.Namespace != null && t.Namespace.StartsWith("System"))
			{
				return false;
			}
			return !t.IsAbstract && !t.IsInterface && !t.IsGenericType && t.IsDefined(typeof(SerializableAttribute), false);
		}

		static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
		{
			// A null field stays null in the copy, whereas Unity's serializer gives a null field
			// of a plain [Serializable] class type a new instance in the clone.
			if (v == null)
			{
				return null;
			}
			Object o = v as Object;
			if (!ReferenceEquals(o, null))
			{
				Object m;
				return map.TryGetValue(o, out m) ? m : o;
			}
			// The copy takes the value's runtime type, so a subclass instance in a field stays a
			// subclass; Unity serializes a plain [Serializable] field by its declared type, so
			// such an instance would come back as the base type.
			Type t = v.GetType();
			if (t.IsValueType || t == typeof(string))
			{
				return v;
			}
			if (t.IsArray)
			{
				Array a = (Array)v;
				Array n = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
				{
					n.SetValue(CopyValue(a.GetValue(i), map, depth), i);
				}
				return n;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList n = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v)
				{
					n.Add(CopyValue(e, map, depth));
				}
				return n;
			}
			if (!SerializableType(t) || depth > 7)
			{
				return v;
			}
			bool engineType = t.Assembly == typeof(Object).Assembly;
			object copy = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(t, true)
				: System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
			for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
			{
				foreach (FieldInfo f in bt.GetFields(Fields))
				{
					if (engineType ? !f.IsStatic && !f.IsLiteral && !f.IsInitOnly : Serialized(f))
					{
						f.SetValue(copy, CopyValue(f.GetValue(v), map, depth + 1));
					}
				}
			}
			return copy;
		}
	}
}
