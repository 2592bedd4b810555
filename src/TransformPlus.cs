using System.Collections.Generic;
using UnityEngine;

public static class TransformPlus
{
	public static void SetPosition(this Transform transform, Vector3 position)
	{
		transform.position = position;
	}

	public static void SetPositionX(this Transform transform, float value)
	{
		var position = transform.position;
		position.x = value;
		transform.SetPosition(position);
	}

	public static void SetPositionY(this Transform transform, float value)
	{
		var position = transform.position;
		position.y = value;
		transform.SetPosition(position);
	}

	public static void SetPositionZ(this Transform transform, float value)
	{
		var position = transform.position;
		position.z = value;
		transform.SetPosition(position);
	}

	/// <summary>
	/// The current rotation only provides a Quaternion to set. The result depends only on the given
	/// angles.
	/// </summary>
	public static void SetEulerAnglesRotation(this Transform transform, Vector3 rotation)
	{
		var quat = transform.rotation;
		quat.eulerAngles = rotation;
		transform.rotation = quat;
	}

	public static void SetRotationX(this Transform transform, float value)
	{
		// The other two axes come back from a Quaternion conversion, so they may differ from the
		// angles once set (x of 100 reads back as 80 with y and z shifted by 180).
		var rotation = transform.rotation.eulerAngles;
		rotation.x = value;
		transform.SetEulerAnglesRotation(rotation);
	}
	
	public static void SetRotationY(this Transform transform, float value)
	{
		var rotation = transform.rotation.eulerAngles;
		rotation.y = value;
		transform.SetEulerAnglesRotation(rotation);
	}
	
	public static void SetRotationZ(this Transform transform, float value)
	{
		var rotation = transform.rotation.eulerAngles;
		rotation.z = value;
		transform.SetEulerAnglesRotation(rotation);
	}

	public static void SetLocalScale(this Transform transform, Vector3 scale)
	{
		transform.localScale = scale;
	}
	
	public static void SetLocalScaleX(this Transform transform, float value)
	{
		var scale = transform.localScale;
		scale.x = value;
		transform.SetLocalScale(scale);
	}
	
	public static void SetLocalScaleY(this Transform transform, float value)
	{
		var scale = transform.localScale;
		scale.y = value;
		transform.SetLocalScale(scale);
	}
	
	public static void SetLocalScaleZ(this Transform transform, float value)
	{
		var scale = transform.localScale;
		scale.z = value;
		transform.SetLocalScale(scale);
	}

	/// <summary>
	/// Gives the zero-based position in enumeration order, or -1 when child is not a direct child.
	/// </summary>
	public static int GetChildIndex(this Transform transform, Transform child)
	{
		var result = 0;
		var it = transform.GetEnumerator();
		while (it.MoveNext())
		{
			var cur = it.Current as Transform;
			
			// Found the child?
			if (child == cur)
			{
				return result;
			}
			
			// Count another child
			result++;
		}
		
		// Child not found
		return -1;
	}

	public static int GetChildIndex(this Transform transform)
	{
		// Sanity check
		if (transform.parent)
		{
			return transform.parent.GetChildIndex(transform);
		}
		
		// No parent
		return -1;
	}

	/// <summary>
	/// With newIndex 0 or below, every other child is collected. With newIndex past the last child,
	/// none are.
	/// </summary>
	public static void SetChildIndex(this Transform transform, Transform child, int newIndex)
	{
		// Look up child index
		var childIndex = 0;
		// The list is filled before any re-parenting, so the enumeration isn't disturbed by the
		// moves.
		var children = new List<Transform>();
		var it = transform.GetEnumerator();
		while (it.MoveNext())
		{
			var cur = it.Current as Transform;

			// Only do something if the child is above or equal to the new index
			// (All of the index before the new index are unchanged, so the don't need to be changed)
			if (childIndex >= newIndex && cur != child)
			{
				children.Add(cur);
			}
			
			// Count another child
			childIndex++;
		}
			
		// Set the new index of the child (its parent set again keeps the old order)
		child.SetParent(transform, true);
		child.SetAsLastSibling();

		// Re-enter the rest of the children after the assigned child
		// in the hierarchy in the now rebuilt index
		foreach (var item in children)
		{
			// Collected children are moved in their old order after child.
			item.SetAsLastSibling();
		}
	}
	
	public static void SetChildIndex(this Transform transform, int newIndex)
	{
		// Sanity check
		if (transform.parent)
		{
			transform.parent.SetChildIndex(transform, newIndex);
		}
	}

	public static List<T> FindChildrenOfType<T>(this Transform transform) where T : Component
	{
		return transform.FindChildrenOfType<T>(false);
	}
	
	/// <summary>
	/// Only the first T on each child is taken, and the transform itself is not checked.
	/// </summary>
	public static List<T> FindChildrenOfType<T>(this Transform transform, bool recursive) where T : Component
	{
		var result = new List<T>();
		transform.FindChildrenOfType(recursive, result);
		return result;
	}

	private static void FindChildrenOfType<T>(this Transform transform, bool recursive, List<T> found) where T : Component
	{
		var it = transform.GetEnumerator();
		while (it.MoveNext())
		{
			// Get child
			var child = it.Current as Transform;
			
			// Check of type
			var childComp = child.GetComponent<T>();
			if (childComp)
			{
				found.Add(childComp);
			}
			
			// Search in child
			if (recursive)
			{
				child.FindChildrenOfType<T>(recursive, found);
			}
		}
	}
}
