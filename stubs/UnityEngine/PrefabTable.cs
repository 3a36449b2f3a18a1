// Stand-in for the Unity engine: what the game's prefabs and scenes hold where the game's classes alone don't say it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class PrefabTable
	{
		// One fact a line:
		//   { "scene NAME", "ROOT", "Type", ... }   scene NAME holds a root object ROOT carrying those components
		//   { "PATH", "Type", ... }                 prefab Resources/PATH: its root object carries those components
		//   { "Class.field", "Type", ... }          the child built for that GameObject/Component field carries those components
		//   { "Class.field", "N", "Type", ... }     that array/List field gets N children (named field0..), each carrying those components
		public static readonly List<string[]> Lines = new List<string[]>
		{
			new[] { "scene Empty", "GameSceneCtrl", "GameSceneCtrl" },
			new[] { "Prefabs/UICtrl", "UI_Manage" },
		};

		internal static IEnumerable<string[]> SceneRoots(string scene) { return Lines.Where(l => l[0] == "scene " + scene); }
		internal static List<string> SceneNames() { return Lines.Where(l => l[0].StartsWith("scene ")).Select(l => l[0].Substring(6)).Distinct().ToList(); }
		internal static int SceneIndex(string scene) { return Math.Max(0, SceneNames().IndexOf(scene)); }
		internal static string[] Prefab(string path) { return Lines.FirstOrDefault(l => string.Equals(l[0], path, StringComparison.OrdinalIgnoreCase)); }
		internal static string[] Field(Type type, string field)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				string key = (t.IsGenericType ? t.Name.Substring(0, t.Name.IndexOf('`')) : t.Name) + "." + field;
				string[] line = Lines.FirstOrDefault(l => l[0] == key);
				if (line != null) return line;
			}
			return null;
		}
		// Builds the scene's root objects into the running scene (their Awake/OnEnable follow).
		internal static void BuildScene(string scene)
		{
			foreach (string[] line in SceneRoots(scene))
			{
				GameObject t = Prefabs.Template("scene " + scene + "/" + line[1], line[1], line.Skip(2));
				var g = (GameObject)Object.Instantiate(t);
				g.name = line[1];
			}
		}
	}
}
