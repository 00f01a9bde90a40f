using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a fresh launch of the game: the static state of the scripts and the engine
/// is set back to what it was before the first test.
/// </summary>
public abstract class Play {
	static readonly FieldInfo[] statics = new[] { typeof(GameUI).Assembly, typeof(Engine).Assembly }
		.SelectMany(a => a.GetTypes()).Where(t => !t.ContainsGenericParameters)
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)).Where(f => !f.IsLiteral).ToArray();
	static readonly object[] initial = statics.Select(f => f.GetValue(null)).ToArray();
	protected StringWriter output = new StringWriter();

	protected Play () {
		for (int i = 0; i < statics.Length; i++) {
			MethodInfo clear = statics[i].FieldType.GetMethod("Clear", Type.EmptyTypes);
			if (clear != null)
				clear.Invoke(statics[i].GetValue(null), null);
			else if (!statics[i].IsInitOnly)
				statics[i].SetValue(null, initial[i]);
		}
		Console.SetOut(output);
	}

	protected static string Do (params string[] commands) {
		string status = null;
		foreach (string command in commands)
			status = Scene.Do(command);
		return status;
	}

	protected static GameObject Find (string name) { return Engine.objects.Find(g => g.name == name); }

	protected static bool Shown (string name) { return GameObject.Find(name) != null; }

	protected static T Get<T> (string name) { return Find(name).GetComponent<T>(); }
}
