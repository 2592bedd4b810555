// Stand-in for the Unity engine (UnityEngine): the base object, with Unity's null rules,
// deferred destruction, cloning and scene queries.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	public class HideInInspector : Attribute { }
	public class SerializeField : Attribute { }
	public class ExecuteInEditMode : Attribute { }

	public class Object
	{
		private string _name;
		internal bool destroyed;

		public virtual string name { get { return _name; } set { _name = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }

		public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }

		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static void Destroy(Object obj)
		{
			if (obj)
				EngineLoop.destroyQueue.Add(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (obj)
				EngineLoop.DestroyNow(obj);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Clone(original);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var result = Clone(original);
			var go = result as GameObject ?? (result as Component)?.gameObject;
			if (go != null)
			{
				go.transform.position = position;
				go.transform.rotation = rotation;
			}
			return (T)result;
		}

		/// <summary>
		/// Only components in the scene list are searched, so a GameObject, a Transform or a
		/// non-scene object such as a material is never found here, unlike Unity, whose
		/// FindObjectsOfType returns those types too.
		/// </summary>
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return EngineLoop.components.Where(c => c is T && !c.destroyed && c.gameObject.activeInHierarchy).Cast<T>().ToArray();
		}

		/// <summary>A copy of a non-scene object such as a material; scene objects override.</summary>
		protected virtual Object CloneObject() { return (Object)MemberwiseClone(); }

		private static Object Clone(Object original)
		{
			if (original is null)
				throw new ArgumentException("The Object you want to instantiate is null.");
			var go = original as GameObject ?? (original as Component)?.gameObject;
			if (go == null)
			{
				var copy = original.CloneObject();
				copy.destroyed = false;
				return copy;
			}
			var map = new Dictionary<object, object>();
			var clone = go.CloneHierarchy(null, map);
			clone.name = go.name + "(Clone)";
			foreach (var pair in map.ToList())
				if (pair.Key is Component c && !(c is Transform))
					Serialization.CopyFields(c, (Component)pair.Value, map);
			EngineLoop.Register(clone);
			return (Object)map[original];
		}
	}

	/// <summary>
	/// What Unity's serializer does to component fields: which fields count, how a copy is made
	/// for Instantiate, and the defaults a new component gets.
	/// </summary>
	internal static class Serialization
	{
		private static readonly Dictionary<Type, FieldInfo[]> _fields = new Dictionary<Type, FieldInfo[]>();

		internal static FieldInfo[] Fields(Type type)
		{
			if (!_fields.TryGetValue(type, out var result))
			{
				var list = new List<FieldInfo>();
				var engine = typeof(Object).Assembly;
				for (var t = type; t != null && t != typeof(object); t = t.BaseType)
				{
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						// Engine components keep all their state; game code keeps what Unity serializes.
						bool own = t.Assembly == engine && t != typeof(Object) && t != typeof(Component) && t != typeof(MonoBehaviour) && t != typeof(Behaviour);
						if (own || (!f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && Serializable(f.FieldType)))
							list.Add(f);
					}
				}
				_fields[type] = result = list.ToArray();
			}
			return result;
		}

		private static bool Serializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
				return true;
			if (t.IsArray)
				return Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return Serializable(t.GetGenericArguments()[0]);
			if (t.Assembly == typeof(Object).Assembly && t.IsValueType)
				return true;
			return !typeof(Delegate).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false) && !t.IsGenericType;
		}

		internal static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			foreach (var f in Fields(from.GetType()))
				f.SetValue(to, Copy(f.GetValue(from), map));
		}

		private static object Copy(object value, Dictionary<object, object> map)
		{
			if (value == null || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum)
				return value;
			if (value is Object o)
				return map.TryGetValue(o, out var mapped) ? mapped : o;
			if (value is Delegate)
				return null;
			if (value is Array array)
			{
				var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
					copy.SetValue(Copy(array.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				var copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (var item in list)
					copy.Add(Copy(item, map));
				return copy;
			}
			if (value.GetType().IsValueType && value.GetType().Assembly == typeof(Object).Assembly)
				return value;
			var result = Activator.CreateInstance(value.GetType(), true);
			CopyFields(value, result, map);
			return result;
		}

		/// <summary>Null arrays and lists become empty and serializable classes are created.</summary>
		internal static void SetDefaults(object target, int depth = 0)
		{
			// Nested serializable classes are filled in only down to a depth of 4 here, while
			// Unity's serializer goes down to a depth of 10.
			if (depth > 4)
				return;
			var engine = typeof(Object).Assembly;
			foreach (var f in Fields(target.GetType()))
			{
				if (f.DeclaringType.Assembly == engine || f.GetValue(target) != null)
					continue;
				var t = f.FieldType;
				if (t == typeof(string))
					f.SetValue(target, "");
				else if (t.IsArray)
					f.SetValue(target, Array.CreateInstance(t.GetElementType(), 0));
				else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
					f.SetValue(target, Activator.CreateInstance(t));
				else if (t.IsClass && !typeof(Object).IsAssignableFrom(t) && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
				{
					var value = Activator.CreateInstance(t, true);
					SetDefaults(value, depth + 1);
					f.SetValue(target, value);
				}
			}
		}
	}
}
