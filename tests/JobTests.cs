/*
 * Runs the host's Start once for the "Game" collection and checks what the Dragoon plug-in left in
 * the config file, scene, item database, spawns, texts and dragon copies. The Game fixture writes
 * a config file holding only a Name under [Dragon] before calling Program.Start, so the plug-in's
 * ConfigFile reads it as it is built. Tests share the Started tuple and the plug-in's static
 * assets; the last one wakes extra scenes and databases of its own and restores ZNetScene.instance
 * afterwards.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Dragoon.Dragoon;

/// <summary>The one start of a run, as the plug-in patches the whole process; with a Name edited in the file first.</summary>
[CollectionDefinition("Game")]
public class Game : ICollectionFixture<Game>
{
	/// <summary>
	/// The stub BaseUnityPlugin builds its path as BepInEx/config/&lt;GUID&gt;.cfg, so this name
	/// must match the GUID in the plug-in's BepInPlugin attribute.
	/// </summary>
	public const string ConfigPath = "BepInEx/config/come.calrarix.Dragoon.cfg";
	public readonly (ZNetScene Scene, ObjectDB Database, SpawnSystem Spawns) Started;

	public Game()
	{
		Directory.CreateDirectory("BepInEx/config");
		// This has to come before Start, because ConfigFile reads the file once in its
		// constructor; Bind then finds Name here and appends the two missing keys with their
		// defaults.
		File.WriteAllText(ConfigPath, "[Dragon]\nName = Wyrm\n");
		Started = Program.Start();
	}
}

[Collection("Game")]
public class JobTests(Game game)
{
	[Fact]
	public void Loading_KeepsTheSettingsInTheConfigFileAndUsesTheEditedName()
	{
		string[] lines = File.ReadAllLines(Game.ConfigPath);
		// Only "Key = Value" lines are compared, so headers, blank lines and "## " descriptions
		// don't count; Wyrm staying first shows the edited line was kept.
		Assert.Equal(new[] { "Name = Wyrm", "Saddle Name = Dragon Saddle", "Saddle Description = Saddle For the Dragon" }, lines.Where(line => line.Contains(" = ")));
		Assert.Equal("Wyrm", DragonName.Value);
	}

	[Fact]
	public void Scene_HoldsTheFivePrefabsByName()
	{
		foreach (var prefab in new[] { dragoon, DragoonEgg, Fireball, FireAttack, Saddle })
			Assert.Same(prefab, game.Started.Scene.GetPrefab(prefab.name));
	}

	[Fact]
	public void ItemDatabase_GetsTheSaddleRecipeAndTheDragonItsDiet()
	{
		// Single: the recipe must be there exactly once.
		var recipe = Assert.Single(game.Started.Database.m_recipes);
		Assert.Equal(("SaddleDragoon", "piece_workbench", 1), (recipe.m_item.name, recipe.m_craftingStation.name, recipe.m_minStationLevel));
		Assert.Equal(new[] { "5 LeatherScraps +1", "2 DeerHide +1", "1 Silver +1", "5 Tar +1" },
			recipe.m_resources.Select(need => $"{need.m_amount} {need.m_resItem.name} +{need.m_amountPerLevel}"));
		Assert.Contains(Saddle, game.Started.Database.m_items);
		Assert.Contains(FireAttack, game.Started.Database.m_items);
		var ai = dragoon.GetComponent<MonsterAI>();
		Assert.Equal(new[] { "CookedDeerMeat", "CookedMeat", "CookedLoxMeat" }, ai.m_consumeItems.Select(item => item.name));
		Assert.Equal(4f, ai.m_consumeRange);
	}

	[Fact]
	public void Spawns_PlainsGetADragonTwinAndAllStay()
	{
		var spawns = game.Started.Spawns.m_spawners;
		// The twin comes after the game's two entries, which stay.
		Assert.Equal(new[] { "Lox", "Deer", "CustomDragoo" }, spawns.Select(spawn => spawn.m_prefab.name));
		Assert.Equal(("CustomDragoo", dragoon, Heightmap.Biome.Plains), (spawns[2].m_name, spawns[2].m_prefab, spawns[2].m_biome));
	}

	[Fact]
	public void Texts_ComeFromTheSettings() => Assert.Equal("Wyrm|Dragon Saddle|Saddle For the Dragon",
		Localization.instance.Localize("$enemy_dragoon|$item_saddledragoon|$item_saddledragoon_description"));

	[Fact]
	public void Skin_IsStoredOnTheZdoAndKeptWhenLoadedAgain()
	{
		// Each new dragon picks at random, so six of them: a broken line goes unseen only if every pick misses it.
		for (int count = 0; count < 6; count++)
		{
			// With no ZDO given, the copy's ZNetView wakes with a new one.
			var dragon = Program.SpawnDragon();
			var skins = dragon.GetComponent<SkinRandomizer>();
			var zdo = dragon.GetComponent<ZNetView>().GetZDO();
			string skin = skins.Materials[zdo.GetInt(skins.ColorFieldName)].color;
			// Renderer copies drop the material, so an unset skin would show a null colour, not
			// the prefab's.
			Assert.Equal(skin, dragon.GetComponent<Renderer>().material.color);
			// Passing the ZDO makes the copy's ZNetView wake with it, so its skin must come from
			// the saved index rather than a new pick.
			Assert.Equal(skin, Program.SpawnDragon(zdo).GetComponent<Renderer>().material.color);
		}
	}

	[Fact]
	public void OnlyAFilledSceneAndADatabaseWithAmberGetTheMod()
	{
		var scene = ZNetScene.instance;
		// Waking a ZNetScene sets the static instance, so the started scene is saved first and put
		// back.
		Assert.Empty(Program.Wake<ZNetScene>(_ => { }).m_prefabs);
		ZNetScene.instance = scene;
		// Without Amber among its items, the database gets no recipe.
		Assert.Empty(Program.Wake<ObjectDB>(database => database.m_items.AddRange(Program.Items(new[] { "Tar" }))).m_recipes);
		var copied = Program.Wake<ObjectDB>(database =>
		{
			database.m_items.AddRange(Program.Items(Program.ItemNames));
			// This copy runs inside fill, before Awake, and a second runs after it; one recipe in
			// the end means none of the three steps adds a duplicate.
			database.CopyOtherDB(new GameObject("Other").AddComponent<ObjectDB>());
		});
		copied.CopyOtherDB(new GameObject("Other").AddComponent<ObjectDB>());
		Assert.Equal("Dragoon Saddle", Assert.Single(copied.m_recipes).name);
	}
}
