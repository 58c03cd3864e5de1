// Stand-in for the Unity engine's AssetBundle, reading a text placeholder: a line an asset ("Type Name Component..."),
// then lines "[Component.]field = value", where a value names a component, lists assets, or is text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class AssetBundle
	{
		private readonly Dictionary<string, Object> m_assets = new Dictionary<string, Object>();

		public static AssetBundle LoadFromStream(Stream stream)
		{
			var bundle = new AssetBundle();
			Object asset = null;
			var lines = new StreamReader(stream).ReadToEnd().Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
			foreach (string line in lines.Where(line => line[0] != '#'))
				if (line.Contains('='))
					bundle.Set(asset, line.Split('=', StringSplitOptions.TrimEntries));
				else
					asset = bundle.Add(line.Split(' '));
			return bundle;
		}

		public T LoadAsset<T>(string name) where T : Object => m_assets.GetValueOrDefault(name) as T;

		/// <summary>
		/// The argument is ignored and the assets stay usable, whereas Unity's Unload(true)
		/// destroys loaded assets.
		/// </summary>
		public void Unload(bool unloadAllLoadedObjects) => m_assets.Clear();

		private Object Add(string[] words)
		{
			var type = Find(words[0]);
			var asset = type == typeof(GameObject) ? new GameObject(words[1]) : (Object)Activator.CreateInstance(type);
			asset.name = words[1];
			foreach (string component in words.Skip(2))
				((GameObject)asset).Attach(Find(component));
			return m_assets[asset.name] = asset;
		}

		private void Set(Object asset, string[] pair)
		{
			string[] path = pair[0].Split('.');
			object target = path.Length > 1 ? ((GameObject)asset).GetComponent(Find(path[0])) : asset;
			var field = target.GetType().GetField(path[^1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			field.SetValue(target, typeof(Component).IsAssignableFrom(field.FieldType) ? ((GameObject)asset).GetComponent(Find(pair[1]))
				: field.FieldType == typeof(List<Material>) ? pair[1].Split(' ').Select(name => (Material)m_assets[name]).ToList()
				: pair[1]);
		}

		private static Type Find(string name) => AppDomain.CurrentDomain.GetAssemblies()
			.Select(assembly => assembly.GetType(name) ?? assembly.GetType("UnityEngine." + name)).First(type => type != null);
	}
}
