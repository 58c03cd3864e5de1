// Stand-in for the game's ObjectDB, the database of items and recipes.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;

public class ObjectDB : MonoBehaviour
{
	public List<GameObject> m_items = new List<GameObject>();
	public List<Recipe> m_recipes = new List<Recipe>();

	private void Awake()
	{
	}

	/// <summary>Not inlined, so that a patch on it takes.</summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CopyOtherDB(ObjectDB other)
	{
		m_items.AddRange(other.m_items);
		m_recipes.AddRange(other.m_recipes);
	}

	public GameObject GetItemPrefab(string name) => m_items.FirstOrDefault(item => item.name == name);
}
