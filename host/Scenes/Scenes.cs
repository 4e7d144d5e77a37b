// The scenes, built in code: the objects the scripts look up, their components and the inspector
// references, with blank placeholders for art.
using System;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	public static void RegisterAll()
	{
		EngineHost.RegisterScene("LoadingScene", LoadingScene);
		EngineHost.RegisterScene("GoatSelectionScene", GoatSelectionScene);
		EngineHost.RegisterScene("Village_Theme", Village_Theme);
		EngineHost.RegisterScene("Jungle_Theme", Jungle_Theme);
		EngineHost.RegisterScene("Game", Game);
		EngineHost.RegisterScene("GameJungle", GameJungle);
		EngineHost.RegisterScene("HorseMenu", HorseMenu);
	}

	/// <summary>
	/// The game starts in LoadingScene; another scene is reached through it, as the game does,
	/// and the boot ends when that scene has loaded (at once for a scene that is not registered).
	/// </summary>
	public static void Boot(string scene)
	{
		if (scene != "LoadingScene")
			GlobalVariables.g_sSceneToBeLoaded = scene;
		EngineHost.LoadScene("LoadingScene");
		while (Application.GetStreamProgressForLevel(scene) == 1f && Application.loadedLevelName != scene)
			EngineHost.Step();
	}

	public static GameObject Obj(string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		return go;
	}

	public static GameObject Obj(string name, Vector3 position, GameObject parent = null)
	{
		GameObject go = Obj(name, parent);
		go.transform.position = position;
		return go;
	}

	/// <summary>
	/// Adds a component and sets its inspector fields, private ones included.
	/// </summary>
	public static T Add<T>(GameObject go, params object[] fieldsAndValues) where T : Component
	{
		T c = go.AddComponent<T>();
		for (int i = 0; i < fieldsAndValues.Length; i += 2)
			Set(c, (string)fieldsAndValues[i], fieldsAndValues[i + 1]);
		return c;
	}

	public static void Set(object target, string field, object value)
	{
		for (Type t = target.GetType(); t != null; t = t.BaseType)
		{
			FieldInfo f = t.GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly);
			if (f != null)
			{
				f.SetValue(target, value);
				return;
			}
		}
		throw new ArgumentException(target.GetType().Name + " has no field " + field);
	}

	/// <summary>
	/// A blank placeholder texture; its name tells what the art would show.
	/// </summary>
	public static Texture2D Tex(string name)
	{
		Texture2D t = new Texture2D(4, 4);
		t.name = name;
		return t;
	}

	/// <summary>
	/// A GUITexture centred on the viewport point (x, y), w and h fractions of the screen.
	/// </summary>
	public static GUITexture Gui(string name, float x, float y, float w, float h, GameObject parent = null)
	{
		GameObject go = Obj(name, new Vector3(x, y, 0f), parent);
		go.transform.localScale = new Vector3(w, h, 1f);
		GUITexture g = go.AddComponent<GUITexture>();
		g.texture = Tex(name);
		return g;
	}

	public static GUIText Text(string name, float x, float y, string text = "", GameObject parent = null)
	{
		GUIText t = Obj(name, new Vector3(x, y, 0f), parent).AddComponent<GUIText>();
		t.text = text;
		return t;
	}

	public static Camera MainCamera(Vector3 position)
	{
		GameObject go = Obj("Main Camera", position);
		go.tag = "MainCamera";
		go.AddComponent<AudioListener>();
		return go.AddComponent<Camera>();
	}
}
