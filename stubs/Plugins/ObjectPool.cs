// Stand-in for the ObjectPool plug-in: CreatePool, Spawn and the Recycle extension. Recycled
// instances are deactivated and handed out again by the next Spawn of the same prefab.
using System.Collections.Generic;
using UnityEngine;

public static class ObjectPool
{
	static readonly Dictionary<Component, Stack<Component>> pools = new Dictionary<Component, Stack<Component>>();
	static readonly Dictionary<Component, Component> prefabOf = new Dictionary<Component, Component>();

	public static void CreatePool<T>(T prefab) where T : Component
	{
		if (prefab != null && !pools.ContainsKey(prefab)) pools[prefab] = new Stack<Component>();
	}

	public static T Spawn<T>(T prefab) where T : Component
	{
		return Spawn(prefab, prefab.transform.position, prefab.transform.rotation);
	}

	public static T Spawn<T>(T prefab, Vector3 position, Quaternion rotation) where T : Component
	{
		Stack<Component> pool;
		if (pools.TryGetValue(prefab, out pool))
		{
			while (pool.Count > 0)
			{
				Component pooled = pool.Pop();
				if (!pooled) continue;
				T reused = (T)pooled;
				reused.transform.position = position;
				reused.transform.rotation = rotation;
				reused.gameObject.SetActive(true);
				return reused;
			}
		}
		T made = (T)Object.Instantiate(prefab, position, rotation);
		prefabOf[made] = prefab;
		return made;
	}

	public static void Recycle<T>(this T obj) where T : Component
	{
		Component prefab;
		if (prefabOf.TryGetValue(obj, out prefab) && pools.ContainsKey(prefab))
		{
			obj.gameObject.SetActive(false);
			pools[prefab].Push(obj);
		}
		else Object.Destroy(obj.gameObject);
	}
}

