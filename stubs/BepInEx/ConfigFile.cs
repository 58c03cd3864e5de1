// Stand-in for the BepInEx mod loader's ConfigFile: "Key = Value" lines under [Section] in a file a user can edit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace BepInEx.Configuration
{
	public class ConfigFile
	{
		private readonly string m_path;
		private readonly List<string> m_lines;

		public ConfigFile(string path)
		{
			m_path = path;
			m_lines = File.Exists(path) ? File.ReadAllLines(path).ToList() : new List<string>();
		}

		public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, string description) =>
			Bind(section, key, defaultValue, new ConfigDescription(description));

		/// <summary>The value saved in the file, else the default, then written to it.</summary>
		public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, ConfigDescription configDescription)
		{
			string header = $"[{section}]", current = null;
			foreach (string line in m_lines.Select(line => line.Trim()))
				if (line.StartsWith('['))
					current = line;
				else if (current == header && line.Split('=', 2, StringSplitOptions.TrimEntries) is [var name, var value] && name == key)
					return new ConfigEntry<T>((T)Convert.ChangeType(value, typeof(T)));
			if (current != header)
				m_lines.AddRange(new[] { "", header });
			m_lines.AddRange(new[] { "", "## " + configDescription.Description, $"{key} = {defaultValue}" });
			Directory.CreateDirectory(Path.GetDirectoryName(m_path));
			File.WriteAllLines(m_path, m_lines);
			return new ConfigEntry<T>(defaultValue);
		}
	}
}
