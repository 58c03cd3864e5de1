// Stand-in for the game's Heightmap.
using UnityEngine;

public class Heightmap : MonoBehaviour
{
	public enum Biome { Meadows, Plains }

	public enum BiomeArea { Median, Edge }
}
