using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test begins from a fresh start of the program: the game's statics as at launch, then the start's scenes.</summary>
public abstract class Start
{
	private static Dictionary<FieldInfo, object> launch;

	protected Start()
	{
		if (launch == null)
		{
			Type[] types = typeof(Menus).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters).ToArray();
			foreach (Type t in types) RuntimeHelpers.RunClassConstructor(t.TypeHandle);
			launch = types.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				.Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
		}
		foreach (KeyValuePair<FieldInfo, object> f in launch) f.Key.SetValue(null, f.Value);
		Scenes.Start();
		Engine.Frame();
	}

	/// <summary>Runs the commands as typed into the start and returns the last screen.</summary>
	protected static string Do(params string[] commands)
	{
		string screen = Host.Screen();
		foreach (string command in commands) screen = Host.Do(command);
		return screen;
	}

	/// <summary>Starts a level from the menus and rides past the countdown.</summary>
	protected static string Race(string course = "City", string level = "City_01")
	{
		return Do("click Course", "click " + course, "click " + level, "wait 4");
	}
}
