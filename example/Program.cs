// A short host for the Dragoon plug-in: it does the mod loader's part, then the game's, and prints what each job did.
using System;
using System.Collections.Generic;
using System.Linq;
using HarmonyLib;
using UnityEngine;
using static Dragoon.Dragoon;

public static class Program
{
	/// <summary>The game's items that the mod looks up; Amber marks a filled database.</summary>
	public static readonly string[] ItemNames = { "LeatherScraps", "DeerHide", "Silver", "Tar", "CookedDeerMeat", "CookedMeat", "CookedLoxMeat", "Amber" };

	public static List<GameObject> Items(IEnumerable<string> names) =>
		names.Select(name => new GameObject(name).AddComponent<ItemDrop>().gameObject).ToList();

	/// <summary>Wakes a new T, filled first as the game fills it in its scene.</summary>
	public static T Wake<T>(Action<T> fill) where T : Component
	{
		var holder = new GameObject(typeof(T).Name);
		holder.SetActive(false);
		var component = holder.AddComponent<T>();
		fill(component);
		holder.SetActive(true);
		return component;
	}

	/// <summary>The loader starts the plug-in; the game wakes its scene, item database, spawns and texts, in that order.</summary>
	public static (ZNetScene Scene, ObjectDB Database, SpawnSystem Spawns) Start()
	{
		new GameObject("BepInEx").AddComponent<Dragoon.Dragoon>();
		var items = Items(ItemNames);
		var scene = Wake<ZNetScene>(scene => scene.m_prefabs.AddRange(items.Append(new GameObject("piece_workbench").AddComponent<CraftingStation>().gameObject)));
		var database = Wake<ObjectDB>(database => database.m_items.AddRange(items));
		var spawns = Wake<SpawnSystem>(system => system.m_spawners.AddRange(new[] {
			new SpawnSystem.SpawnData { m_prefab = new GameObject("Lox"), m_biome = Heightmap.Biome.Plains },
			new SpawnSystem.SpawnData { m_prefab = new GameObject("Deer"), m_biome = Heightmap.Biome.Meadows },
		}));
		new GameObject("Text").AddComponent<Localize>();
		return (scene, database, spawns);
	}

	/// <summary>Spawns a dragon; with a saved ZDO, it is a dragon loaded again.</summary>
	public static GameObject SpawnDragon(ZDO saved = null)
	{
		ZNetView.m_loadedZDO = saved;
		return UnityEngine.Object.Instantiate(dragoon);
	}

	public static void Main()
	{
		var (scene, database, spawns) = Start();
		var prefabs = new[] { dragoon, DragoonEgg, Fireball, FireAttack, Saddle }.Select(prefab => prefab.name).ToList();
		Console.WriteLine("1. Patched: " + string.Join(", ", Harmony.GetAllPatchedMethods().Select(method => method.DeclaringType.Name + "." + method.Name)));
		Console.WriteLine($"   assets: {string.Join(", ", prefabs)}, {SaddleRecipe.name}; settings: {DragonName.Value}, {SaddleName.Value}, {SaddleDescrip.Value}");
		Console.WriteLine("2. In the scene by name: " + string.Join(", ", prefabs.Where(name => scene.GetPrefab(name) != null)));
		Console.WriteLine("3. Items: " + string.Join(", ", database.m_items.Select(item => item.name)));
		foreach (var recipe in database.m_recipes)
			Console.WriteLine($"   {recipe.name}: {recipe.m_item.name} at {recipe.m_craftingStation.name} {recipe.m_minStationLevel} from "
				+ string.Join(", ", recipe.m_resources.Select(need => $"{need.m_amount} {need.m_resItem.name} (+{need.m_amountPerLevel})")));
		var ai = dragoon.GetComponent<MonsterAI>();
		Console.WriteLine($"   diet: {string.Join(", ", ai.m_consumeItems.Select(item => item.name))} within {ai.m_consumeRange}");
		Console.WriteLine("4. Spawns: " + string.Join(", ", spawns.m_spawners.Select(spawn => $"{spawn.m_prefab.name} in {spawn.m_biome}")));
		Console.WriteLine("5. Texts: " + Localization.instance.Localize("$enemy_dragoon; $item_saddledragoon: $item_saddledragoon_description"));
		var dragon = SpawnDragon();
		var zdo = dragon.GetComponent<ZNetView>().GetZDO();
		Console.WriteLine($"6. Skin: {dragon.GetComponent<Renderer>().material.color}, saved index {zdo.GetInt(dragon.GetComponent<SkinRandomizer>().ColorFieldName)}; "
			+ $"loaded again: {SpawnDragon(zdo).GetComponent<Renderer>().material.color}");
	}
}
