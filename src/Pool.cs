using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Object pooling
/// </summary>
public class Pool : MonoBehaviour
{
	/// <summary>
	/// Only one instance is used at a time; it is created on demand by CheckInstance, and OnDestroy
	/// clears it.
	/// </summary>
	private static Pool _instance;
	/// <summary>
	/// Keyed by prefab, each list holds inactive instances ready for reuse. Create takes from the
	/// front.
	/// </summary>
	private Dictionary<UnityEngine.Object, LinkedList<UnityEngine.Object>> _pools = new Dictionary<UnityEngine.Object, LinkedList<UnityEngine.Object>>();
	private LinkedList<UnityEngine.Object> _objectsToWakeUp = new LinkedList<UnityEngine.Object>();
	private LinkedList<UnityEngine.Object> _objectsToPool = new LinkedList<UnityEngine.Object>();
	/// <summary>
	/// Maps each instance made by Create to its prefab. Recycled objects with no entry here are
	/// destroyed instead of pooled.
	/// </summary>
	private Dictionary<UnityEngine.Object, UnityEngine.Object> _prefabsMap = new Dictionary<UnityEngine.Object, UnityEngine.Object>();

	public static GameObject Create(GameObject prefab, Vector3 position, Quaternion rotation)
	{
		// Get pool
		var pool = GetPool(prefab, true);
		
		// Get object
		GameObject result;
		if (pool.Count > 0)
		{
			// Get object from pool
			result = pool.First.Value as GameObject;
			pool.RemoveFirst();
				
			// Set placement
			result.transform.position = position;
			result.transform.rotation = rotation;
			// World position is kept, so the placement just set survives leaving the pool object.
			result.transform.SetParent(null, true);
				
			// Wake up
			_instance._objectsToWakeUp.AddLast(result);
		}
		else
		{
			// Instantiate new object
			result = Instantiate(prefab, position, rotation);

			// Save prefab mapping
			_instance._prefabsMap[result] = prefab;
		}
			
		// Done
		return result;
	}

	/// <summary>
	/// A GameObject is placed where its prefab is; any other object (a Material) is cloned and
	/// pooled the same way, with nothing to place or wake up.
	/// </summary>
	public static T Create<T>(T prefab) where T : UnityEngine.Object
	{
		var gameObject = prefab as GameObject;
		if (gameObject)
		{
			return Create(gameObject, gameObject.transform.position, gameObject.transform.rotation) as T;
		}

		var pool = GetPool(prefab, true);
		if (pool.Count > 0)
		{
			var pooled = pool.First.Value as T;
			pool.RemoveFirst();
			return pooled;
		}

		var result = Instantiate(prefab);
		_instance._prefabsMap[result] = prefab;
		return result;
	}

	/// <summary>
	/// Null or already destroyed objects are ignored. With no pool instance, the object is simply
	/// destroyed.
	/// </summary>
	public static void Recycle(UnityEngine.Object obj)
	{
		if (obj)
		{
			if (_instance)
			{
				// Remove from things to wake up
				_instance._objectsToWakeUp.Remove(obj);

				// Move to things to shut down
				_instance._objectsToPool.AddLast(ShutDown(obj));
			}
			else
			{
				// Just destroy the object
				Destroy(obj);
			}
		}
	}

	private void Update()
	{
		// Wake up objects
		if (_objectsToWakeUp.Count > 0)
		{
			// Save the list and make a new one
			var list = _objectsToWakeUp;
			// The list is swapped out before looping, so Start handlers that call Create or
			// Recycle add to the new list.
			_objectsToWakeUp = new LinkedList<UnityEngine.Object>();
				
			// Wake up all in the list
			foreach (var obj in list)
			{
				WakeUp(obj);
			}
		}
	}

	private void LateUpdate()
	{
		// Shut down all in the list
		if (_objectsToPool.Count > 0)
		{
			// Save the list and make a new one
			var list = _objectsToPool;
			// The list is swapped out for the same reason, so Stop handlers can recycle safely
			// while this loop runs.
			_objectsToPool = new LinkedList<UnityEngine.Object>();
			
			// Shut down all in the list
			foreach (var obj in list)
			{
				// Get prefab
				UnityEngine.Object prefab;
				if (_prefabsMap.TryGetValue(obj, out prefab))
				{
					// Get pool
					var pool = GetPool(prefab, false);
					// A prefab whose pool is gone, or a null prefab, ends up destroyed below.
					if (pool != null)
					{
						// Add to pool
						pool.AddFirst(obj);
						continue;
					}
				}

				// Destroy
				Destroy(obj);
			}
		}
	}

	private void OnDestroy()
	{
		// Destroy all objects
		var poolIt = _pools.GetEnumerator();
		while (poolIt.MoveNext())
		{
			var pool = poolIt.Current;
			foreach (var obj in pool.Value)
			{
				Destroy(obj);
			}
		}

		// Invalidate instance
		_instance = null;
	}

	private static void CheckInstance()
	{
		// Create instance
		if (!_instance)
		{
			_instance = new GameObject("Pool").AddComponent<Pool>();
		}
	}

	private static LinkedList<UnityEngine.Object> GetPool(UnityEngine.Object prefab, bool autoCreate)
	{
		// Check default value
		if (!prefab)
		{
			return null;
		}

		// Check instance
		CheckInstance();

		// Get pool
		LinkedList<UnityEngine.Object> pool;
		if (!_instance._pools.TryGetValue(prefab, out pool) && autoCreate)
		{
			// Create new pool
			pool = new LinkedList<UnityEngine.Object>();
			_instance._pools[prefab] = pool;
		}
		
		// Done
		return pool;
	}

	private static UnityEngine.Object WakeUp(UnityEngine.Object obj)
	{
		// Get game object
		var gameObject = obj as GameObject;

		// Wake up the game object
		if (gameObject)
		{
			// Wake up the game object
			gameObject.SetActive(true);

			// Call method
			CallMethod(gameObject, "Start");
		}
		
		return obj;
	}
	
	private static UnityEngine.Object ShutDown(UnityEngine.Object obj)
	{
		// Get game object
		var gameObject = obj as GameObject;
		if (!gameObject)
		{
			var component = obj as Component;
			if (component)
			{
				gameObject = component.gameObject;
			}
		}

		// Shut down the game object
		if (gameObject)
		{
			// Parent game object under pool
			gameObject.transform.SetParent(_instance.transform, false);
			
			// Reset position
			gameObject.transform.position = Vector3.zero;

			// Shut down the game object
			gameObject.SetActive(false);

			// Call method
			CallMethod(gameObject, "Stop");
		}
		
		return obj;
	}

	/// <summary>
	/// Calls a parameterless method with this name on every MonoBehaviour, public or not, then on
	/// every child.
	/// </summary>
	private static void CallMethod(GameObject gameObject, string name)
	{
		// Call the method on all components
		var components = gameObject.GetComponents<MonoBehaviour>();
		var componentCount = components.Length;
		for (var i = 0; i < componentCount; ++i)
		{
			var method = components[i].GetType().GetMethod
			(
				name,
				BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance
			);
			
			if (method != null)
			{
				method.Invoke(components[i], null);
			}
		}

		// Recursively call the method on all child game objects
		var childIenum = gameObject.transform.GetEnumerator();
		while (childIenum.MoveNext())
		{
			var child = childIenum.Current as Transform;
			CallMethod(child.gameObject, name);
		}
	}
}
