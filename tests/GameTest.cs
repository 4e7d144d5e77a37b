using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a fresh start of the game: no objects, the game's static values as at
/// launch, and an empty saved-values file of its own.
/// </summary>
public abstract class GameTest : IDisposable
{
	static readonly List<(FieldInfo field, object value)> launchStatics = Snapshot();
	protected readonly List<string> output = new List<string>();
	readonly string prefs = Path.GetTempFileName();

	protected GameTest()
	{
		EngineHost.Reset();
		foreach (var (field, value) in launchStatics)
			field.SetValue(null, value);
		File.Delete(prefs);
		EngineHost.PrefsPath = prefs;
		EngineHost.Output = output.Add;
		Scenes.RegisterAll();
	}

	public void Dispose()
	{
		EngineHost.Output = Console.WriteLine;
		File.Delete(prefs);
	}

	static List<(FieldInfo, object)> Snapshot()
	{
		var list = new List<(FieldInfo, object)>();
		foreach (Assembly a in new[] { typeof(GlobalVariables).Assembly })
			foreach (Type t in a.GetTypes().Where(t => !t.ContainsGenericParameters))
			{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
					list.Add((f, f.GetValue(null)));
			}
		return list;
	}

	/// <summary>
	/// Starts the game as the host does, in LoadingScene or through it in another scene.
	/// </summary>
	protected void Boot(string scene = "LoadingScene")
	{
		Scenes.Boot(scene);
	}

	protected void Wait(float seconds)
	{
		EngineHost.Run(seconds);
	}

	protected void Tap(string name)
	{
		Program.Tap(Program.CentreOf(name));
	}

	protected static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	protected static string Text(string name)
	{
		return Find(name).GetComponent<GUIText>().text;
	}
}
