/*
 * Loads a dragon creature, its egg, fire attack, fireball and saddle from an asset bundle embedded
 * in the assembly, then hooks them into the game with Harmony patches. The ZNetScene patch
 * registers the prefabs. Later steps that call ZNetScene.instance.GetPrefab can then resolve both
 * vanilla items and the dragon. The ObjectDB patches add the saddle, its recipe and the dragon's
 * food list once per database. The spawn patch copies each plains spawn into a dragon spawn, and
 * the localization patch takes names from the config.
 */
using BepInEx;
using HarmonyLib;
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using BepInEx.Configuration;

namespace Dragoon
{

	[BepInPlugin(ModGUID, ModName, ModVersion)]
	public class Dragoon : BaseUnityPlugin
	{

		
	#region vars
		private const string ModName = "Dragoon";
		private const string ModVersion = "0.1.3";
		private const string ModGUID = "come.calrarix.Dragoon";
		/// <summary>
		/// Asset references shared by the patches: Awake sets them once, and the patches read them
		/// later when the scene, item database and spawn system start.
		/// </summary>
		public static GameObject dragoon { get; set; }
		public static GameObject DragoonEgg { get; set; }
		public static GameObject FireAttack { get; set; }
		public static GameObject Fireball { get; set; }
		public static GameObject Saddle { get; set; }
		/// <summary>
		/// Typed view of SaddleRecipe, filled by RecipeMaker; this same instance is what the
		/// ObjectDB patches add to m_recipes.
		/// </summary>
		private static Recipe Saddler;
		public static UnityEngine.Object SaddleRecipe { get; set; }
		/// <summary>
		/// Bound in Configurator and read by LocalizationPatch for the in-game text.
		/// </summary>
		public static ConfigEntry<string> DragonName;
		public static ConfigEntry<string> SaddleName;
		public static ConfigEntry<string> SaddleDescrip;


#endregion 



#region Awake
		public void Awake()
		{

            // Patching is set up in Awake, but the hooks only read the static fields later, when
            // ZNetScene, ObjectDB and SpawnSystem wake.
            var assembly = Assembly.GetExecutingAssembly();
            Harmony _harmony = new Harmony(ModGUID);
            _harmony.PatchAll(assembly);
            var bundle = LoadAssetBundle("dragoon");
            dragoon = bundle.LoadAsset<GameObject>("CustomDragoo");
            DragoonEgg = bundle.LoadAsset<GameObject>("DragoonEgg");
            Fireball = bundle.LoadAsset<GameObject>("dragoon_fireball_projectile");
            FireAttack = bundle.LoadAsset<GameObject>("dragoon_spit_fire");
            Saddle = bundle.LoadAsset<GameObject>("SaddleDragoon");
            SaddleRecipe = bundle.LoadAsset<UnityEngine.Object>("Recipe_DragoonSaddle");
            Configurator();
            // Unload(false) frees the bundle but keeps the assets already loaded from it, so the
            // static fields stay usable.
            bundle?.Unload(false);


        }
#endregion



#region dragonRecipe
        /// <summary>
        /// Makes the bundle's recipe object craft one saddle at a workbench of level 1 or higher,
        /// for 5 LeatherScraps, 2 DeerHide, 1 Silver and 5 Tar, with nothing recovered. It resolves
        /// prefabs through ZNetScene.instance, so it needs the scene to exist.
        /// </summary>
        private static void RecipeMaker()
        {
            Saddler = SaddleRecipe as Recipe;
            Saddler.m_amount = 1;
            SaddleRecipe.name = "Dragoon Saddle";
            Saddler.m_enabled = true;
            Saddler.m_item = Saddle.GetComponent<ItemDrop>();
            Saddler.m_craftingStation = ZNetScene.instance.GetPrefab("piece_workbench").GetComponent<CraftingStation>();
            Saddler.m_repairStation = ZNetScene.instance.GetPrefab("piece_workbench").GetComponent<CraftingStation>();
            Saddler.m_minStationLevel = 1;
            Saddler.m_resources = new Piece.Requirement[] {
                new Piece.Requirement{ m_amount = 5,
                    m_recover = false,
                    m_resItem = ZNetScene.instance.GetPrefab("LeatherScraps").GetComponent<ItemDrop>(),
                    m_amountPerLevel = 1
                },
                new Piece.Requirement{ m_amount = 2,
                    m_recover = false,
                    m_amountPerLevel = 1,
                    m_resItem = ZNetScene.instance.GetPrefab("DeerHide").GetComponent<ItemDrop>()
                },
                new Piece.Requirement{ m_amount = 1,
                    m_recover = false,
                    m_amountPerLevel = 1,
                     m_resItem = ZNetScene.instance.GetPrefab("Silver").GetComponent<ItemDrop>()
                },new Piece.Requirement{ m_amount = 5,
                    m_recover = false,
                    m_amountPerLevel = 1,
                    m_resItem = ZNetScene.instance.GetPrefab("Tar").GetComponent<ItemDrop>()
                }
            };
        }

        /// <summary>
        /// Edits the shared dragon prefab's MonsterAI, so dragons instantiated afterwards eat the
        /// three cooked meats listed, with a consume range of 4.
        /// </summary>
        private static void ConsumeItems()
        {
            MonsterAI ai = dragoon.GetComponent<MonsterAI>();

            ai.m_consumeItems = new List<ItemDrop>()
            {
                ReturnDrop("CookedDeerMeat"),
                ReturnDrop("CookedMeat"),
                ReturnDrop("CookedLoxMeat"),
            };
            ai.m_consumeRange = 4f;
        }

        /// <summary>
        /// Binds three strings under the Dragon section; the dragon name defaults to ModName.
        /// </summary>
        private void Configurator()
		{
			DragonName = Config.Bind<string>("Dragon", "Name", ModName,
				new ConfigDescription("The name that shows in game translated for the dragon"));
			SaddleName = Config.Bind<string>("Dragon", "Saddle Name", "Dragon Saddle", "This is the in game name for the Saddle for the dragon");
			SaddleDescrip = Config.Bind<string>("Dragon", "Saddle Description", "Saddle For the Dragon", "this is the description for the saddle in game");

		}
		private static ItemDrop ReturnDrop(string name)
		{
			return ZNetScene.instance.GetPrefab(name).GetComponent<ItemDrop>();
		}
		/// <summary>
		/// LINQ Single throws when no embedded resource name ends with bundleName, or when more
		/// than one does.
		/// </summary>
		private static AssetBundle LoadAssetBundle(string bundleName)
		{
			string resourceName = typeof(Dragoon).Assembly.GetManifestResourceNames().Single(s => s.EndsWith(bundleName));

			Stream stream = typeof(Dragoon).Assembly.GetManifestResourceStream(resourceName);
			return AssetBundle.LoadFromStream(stream);
		}
        #endregion dragonRecipe
        #region Patches


        //loading dragon prefabs into the game
        [HarmonyPatch(typeof(ZNetScene), "Awake")]
        public static class ZnetPatch
        {
            /// <summary>
            /// Runs before ZNetScene.Awake; the Count check skips instances whose prefab list is
            /// still empty. Dictionary.Add throws on a key already present, so each prefab can be
            /// added only once per instance.
            /// </summary>
            public static void Prefix(ZNetScene __instance)
            {
                if (__instance.m_prefabs.Count > 0)
                {
                    __instance.m_prefabs.Add(dragoon);
                    __instance.m_namedPrefabs.Add(dragoon.GetHashCode(), dragoon);

                    __instance.m_prefabs.Add(DragoonEgg);
                    __instance.m_namedPrefabs.Add(DragoonEgg.GetHashCode(), DragoonEgg);

                    __instance.m_prefabs.Add(Fireball);
                    __instance.m_namedPrefabs.Add(Fireball.GetHashCode(), Fireball);

                    __instance.m_prefabs.Add(FireAttack);
                    __instance.m_namedPrefabs.Add(FireAttack.GetHashCode(), FireAttack);

                    __instance.m_prefabs.Add(Saddle);
                    __instance.m_namedPrefabs.Add(Saddle.GetHashCode(), Saddle);
                }
            }
        }

        //loading recipes
        [HarmonyPatch(typeof(ObjectDB), "CopyOtherDB")]
        public static class CopyOtherDBPatch
        {
            public static void Prefix(ObjectDB __instance)
            {
                // Amber must already resolve, which shows the vanilla items are loaded, and the
                // saddle must not be in m_items yet; together these make this a one-time step per
                // database.
                if (__instance.m_items.Count > 0)
                {
                    if (__instance.GetItemPrefab("Amber") != null && !__instance.m_items.Contains(Saddle))
                    {
                        // Both this patch and the Awake one can run on the same database; only the first adds.
                        __instance.m_items.Add(FireAttack);
                        __instance.m_items.Add(Saddle);
                        ConsumeItems();
                        // Saddler is only assigned inside RecipeMaker, so this call must come
                        // before the Add below.
                        RecipeMaker();
                        __instance.m_recipes.Add(Saddler);
                    }
                }
            }

        }

        //Loading recipes but awake version 
        [HarmonyPatch(typeof(ObjectDB), "Awake")]
        public static class ObjectDBAwakePatch
        {
            /// <summary>
            /// Same steps as CopyOtherDBPatch, run before ObjectDB.Awake; the Contains(Saddle)
            /// check stops the two patches from both adding.
            /// </summary>
            public static void Prefix(ObjectDB __instance)
            {
                if (__instance.m_items.Count > 0)
                {
                    if (__instance.GetItemPrefab("Amber") != null && !__instance.m_items.Contains(Saddle))
                    {
                        __instance.m_items.Add(FireAttack);
                        __instance.m_items.Add(Saddle);
                        ConsumeItems();
                        RecipeMaker();
                        __instance.m_recipes.Add(Saddler);
                    }
                }
            }

        }

		//adding a spawn of the custom dragon beside each plains spawn
        [HarmonyPatch(typeof(SpawnSystem), "Awake")]
        public static class SpawnSystemPatch {

            public static void Postfix(SpawnSystem __instance)
            {
                // Clones go into a separate list first, because adding to m_spawners while foreach
                // walks it would throw InvalidOperationException. For example, four plains entries
                // give four clones, and the list ends four entries longer.
                List<SpawnSystem.SpawnData> spawns = __instance.m_spawners;
                List<SpawnSystem.SpawnData> doubles = new List<SpawnSystem.SpawnData>();
                foreach (SpawnSystem.SpawnData spawnData in spawns)
                {
                    if (spawnData.m_biome == Heightmap.Biome.Plains) 
                    {
						doubles.Add(spawnData.Clone());
                    }
                }
                foreach (SpawnSystem.SpawnData spawnData in doubles)
                {
					if (spawnData.m_biome == Heightmap.Biome.Plains)
					{
						// Edits the gathered copies, so the plains spawns stay and each gets a dragon twin.
						spawnData.m_name = "CustomDragoo";
						// This lookup relies on the dragon prefab being registered in ZNetScene,
						// as ZnetPatch does.
						spawnData.m_prefab = ZNetScene.instance.GetPrefab("CustomDragoo");
						spawnData.m_biome = Heightmap.Biome.Plains;
						spawnData.m_enabled = true;
						spawnData.m_biomeArea = Heightmap.BiomeArea.Edge;
						spawnData.m_inForest = true;
						spawnData.m_huntPlayer = true;
						__instance.m_spawners.Add(spawnData);
						
					}
				}
            }
        }

		[HarmonyPatch(typeof(Localize), "Awake")]
		public static class LocalizationPatch {
			/// <summary>
			/// Runs after Localize.Awake and maps the dragon and saddle tokens to the configured
			/// strings.
			/// </summary>
			public static void Postfix()
			{
				Localization.instance.AddWord("enemy_dragoon", DragonName.Value);
				Localization.instance.AddWord("item_saddledragoon", SaddleName.Value);
				Localization.instance.AddWord("item_saddledragoon_description", SaddleDescrip.Value);
			}
		}
    #endregion Patches
}


}
