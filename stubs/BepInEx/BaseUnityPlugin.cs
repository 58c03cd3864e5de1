// Stand-in for the BepInEx mod loader's BaseUnityPlugin, the base of a plug-in.
using System.IO;
using System.Reflection;
using BepInEx.Configuration;
using UnityEngine;

namespace BepInEx
{
	public abstract class BaseUnityPlugin : MonoBehaviour
	{
		protected BaseUnityPlugin()
		{
			string guid = GetType().GetCustomAttribute<BepInPlugin>().GUID;
			Config = new ConfigFile(Path.Combine("BepInEx", "config", guid + ".cfg"));
		}

		public ConfigFile Config { get; }
	}
}
