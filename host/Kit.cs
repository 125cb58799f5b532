using System;
using UnityEngine;

/// <summary>
/// Small helpers for building the scene in code, as the Unity editor would lay it out: objects
/// with components, sprites (a name, no image), labels, and prefabs (kept under an inactive
/// holder, so they never run, while their copies are active).
/// </summary>
public static class Kit
{
	public static Transform Prefabs;

	public static GameObject Obj(Transform parent, string name, params Type[] components)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
		foreach (var c in components) go.AddComponent(c);
		return go;
	}

	public static T Add<T>(GameObject go) where T : Component
	{
		return go.GetComponent(typeof(T)) as T ?? go.AddComponent<T>();
	}

	public static T Get<T>(GameObject go) where T : Component
	{
		return go.GetComponent(typeof(T)) as T;
	}

	public static UISprite Sprite(Transform parent, string name, string spriteName, params Type[] components)
	{
		var s = Add<UISprite>(Obj(parent, name, components));
		s.spriteName = spriteName;
		return s;
	}

	public static UILabel Label(Transform parent, string name, string text = "", params Type[] components)
	{
		var l = Add<UILabel>(Obj(parent, name, components));
		l.text = text;
		return l;
	}

	// A prefab: an object under the inactive holder, active itself so that its copies are.
	public static GameObject Prefab(string name, params Type[] components)
	{
		return Obj(Prefabs, name, components);
	}

	public static UISprite SpritePrefab(string name, params Type[] components)
	{
		return Sprite(Prefabs, name, name, components);
	}
}
