// Stand-in for the game's ZDO: the saved data of a networked object, by key.
using System.Collections.Generic;

public class ZDO
{
	private readonly Dictionary<string, object> m_values = new Dictionary<string, object>();

	public bool GetBool(string name) => m_values.GetValueOrDefault(name) is true;

	public int GetInt(string name) => m_values.GetValueOrDefault(name) is int value ? value : 0;

	public void Set(string name, bool value) => m_values[name] = value;

	public void Set(string name, int value) => m_values[name] = value;
}
