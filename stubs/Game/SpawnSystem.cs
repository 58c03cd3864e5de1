// Stand-in for the game's SpawnSystem; it spawns nothing.
using System.Collections.Generic;
using UnityEngine;

public class SpawnSystem : MonoBehaviour
{
	public List<SpawnData> m_spawners = new List<SpawnData>();

	/// <summary>
	/// Empty here; the game's SpawnSystem Awake does setup work.
	/// </summary>
	private void Awake()
	{
	}

	public class SpawnData
	{
		public string m_name;
		public bool m_enabled;
		public GameObject m_prefab;
		public Heightmap.Biome m_biome;
		public Heightmap.BiomeArea m_biomeArea;
		public bool m_inForest;
		public bool m_huntPlayer;

		public SpawnData Clone() => (SpawnData)MemberwiseClone();
	}
}
