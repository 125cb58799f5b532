using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The first scene, built in code as Unity would load it: every script that the game reaches
/// through GetInstance() or a wired field sits on an object, with the values the inspector
/// would set; prefabs are inactive objects with the components and named children that the code
/// gets from their copies. Sprites are names only (no art).
/// </summary>
public static partial class Scene
{
	public static GameObject UIRoot, MainViewObj, GameViewObj, ShopViewObj, BoostViewObj, WindowsObj;
	public static GameEngine Engine;

	static Dictionary<FieldInfo, object> initialStatics;

	public static void Build(Settings settings)
	{
		EngineLoop.Reset();
		settings.Apply();
		ReloadStatics();
		UIRoot = Kit.Obj(null, "UI Root", typeof(UICamera));
		var holder = Kit.Obj(null, "Prefabs");
		holder.SetActive(false);
		Kit.Prefabs = holder.transform;

		WindowsObj = Kit.Obj(UIRoot.transform, "Windows", typeof(MessageWindow), typeof(PauseWindow));
		BuildGameView();
		Engine.AutoTest = settings.AutoTest;
		Engine.AutoTestStartLevel = settings.AutoTestStart;
		Engine.AutoTestEndLevel = settings.AutoTestEnd;
		Engine.AutoGenerateLevelData = settings.AutoGenerateLevelData;
		BuildMainView();
		BuildWindows(WindowsObj);
	}

	// Unity starts each run with the scripts' static fields at their first values: so does a
	// scene built again in the same process (the tests).
	static void ReloadStatics()
	{
		var fields = typeof(GameEngine).Assembly.GetTypes()
			.Where(t => !t.IsGenericTypeDefinition)
			.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			.Where(f => !f.IsLiteral && !f.IsInitOnly);
		if (initialStatics == null)
		{
			initialStatics = fields.ToDictionary(f => f, f => Copy(f.GetValue(null)));
			return;
		}
		foreach (var pair in initialStatics) pair.Key.SetValue(null, Copy(pair.Value));
	}

	static object Copy(object value) { return value is Array a ? a.Clone() : value; }

	// The views the player can see now, by UIManager's number.
	public static IEnumerable<string> ActiveViews()
	{
		var views = new[] { ("map (1)", MainViewObj), ("game (2)", GameViewObj), ("shop (5)", ShopViewObj), ("boosters (6)", BoostViewObj) };
		foreach (var (name, obj) in views)
			if (obj != null && obj.activeInHierarchy) yield return name;
		if (WindowsObj != null)
			foreach (Transform w in WindowsObj.transform)
				if (w.gameObject.activeInHierarchy) yield return "window " + w.name;
	}
}
