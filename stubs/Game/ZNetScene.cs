// Stand-in for the game's ZNetScene, which files each networked prefab under a hash of its name.
using System.Collections.Generic;
using UnityEngine;

public class ZNetScene : MonoBehaviour
{
	public static ZNetScene instance;
	public List<GameObject> m_prefabs = new List<GameObject>();
	public Dictionary<int, GameObject> m_namedPrefabs = new Dictionary<int, GameObject>();

	private void Awake()
	{
		instance = this;
		foreach (var prefab in m_prefabs)
			m_namedPrefabs[prefab.name.GetHashCode()] = prefab;
	}

	public GameObject GetPrefab(string name) => m_namedPrefabs.GetValueOrDefault(name.GetHashCode());
}
