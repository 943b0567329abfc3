/*
 * The BepInEx plugin entry point, built on Jotunn, that registers all of the mod's content when
 * the plugin wakes. Awake runs in a fixed order: localization text, then the four asset bundles,
 * the icons and effect prefab, the items, the fermenter conversion, and last the two status
 * effects, which are attached to items that must already exist. The boss drop is added later, when
 * Jotunn raises its vanilla-creatures event, and the recipes come from CustomRecipesLoader. Items
 * are loaded by their prefab names inside the bundles.
 */
using BepInEx;
using EikthyrsRetribution.Assets.BakedRecipes;
using EikthyrsRetribution.Assets.BakedTranslations;
using EikthyrsRetribution.Assets.StatusEffects;
using Jotunn.Configs;
using Jotunn.Entities;
using Jotunn.Managers;
using Jotunn.Utils;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace EikthyrsRetribution
{
    /// <summary>
    /// The network attribute requires every connected player to have the mod, with versions matched
    /// at the minor level.
    /// </summary>
    [BepInPlugin(PluginGUID, PluginName, PluginVersion)]
    [BepInDependency(Jotunn.Main.ModGuid)]
    [NetworkCompatibility(CompatibilityLevel.EveryoneMustHaveMod, VersionStrictness.Minor)]

    internal class EikthyrsRetribution : BaseUnityPlugin
    {
        public const string PluginGUID = "com.dranelix.eikthyrsretribution";
        public const string PluginName = "Eikthyr's Retribution";
        public const string PluginVersion = "1.2.1";

        /// <summary>
        /// Each bundle is loaded once in LoadAssets and kept for the later creation steps. The
        /// crafting materials bundle is read again when the drop table is built.
        /// </summary>
        private AssetBundle eikthyrArmorSetAB;
        private AssetBundle meCraftingMaterialsAB;
        private AssetBundle eikthyrsArmamentAB;
        private AssetBundle meMiscContentAB;

        private GameObject fx_Potion_eikthyrsenergy;

        private Sprite sprite_eikthyrsEnergy_Icon;
        private Sprite sprite_eikthyrsWill_Icon;

        /// <summary>
        /// Kept as fields because LoadStatusEffects sets the set effect and the consume effect on
        /// these items after they have been created.
        /// </summary>
        private CustomItem item_EikthyrsMight;
        private CustomItem item_EikthyrsOrder;
        private CustomItem item_EikthyrsHelmet;
        private CustomItem item_EikthyrsChest;
        private CustomItem item_EikthyrsLegs;
        private CustomItem item_heartOfEikthyr;
        private CustomItem cons_MeadEikthyr;
        private CustomStatusEffect se_EikthyrsWill;
        private CustomStatusEffect se_EikthyrsEnergy;

        /// <summary>
        /// The order matters. LoadAssets must run before any step that reads a bundle.
        /// LoadStatusEffects must run after CreateConsumables, CreateEikthyrsArmaments and
        /// CreateEikthyrArmorSet, because it writes to the item fields those steps fill, and
        /// earlier those fields are still null.
        /// </summary>
        private void Awake()
        {
            LocalizationManager.Instance.AddLocalization(LocalizationCustom.Localizer());

            AddCommands();
            LoadAssets();
            CreateCustomContent();
            CreateCraftingMaterials();
            CreateCustomFermenterRecipe();
            CreateConsumables();
            CreateEikthyrsArmaments();
            CreateEikthyrArmorSet();
            LoadStatusEffects();

            // The drop is added only when Jotunn raises this event. The handler unsubscribes
            // itself, so it runs once.
            CreatureManager.OnVanillaCreaturesAvailable += CreateCustomDropTables;
            AddRecipeList();
        }

        private void AddCommands()
        {
        }

        private void LoadAssets()
        {
            // Each name refers to a bundle embedded in the plugin's resources. The result is
            // logged so the load can be checked in the log.
            eikthyrArmorSetAB = AssetUtils.LoadAssetBundleFromResources("eikthyrarmorset");
            Jotunn.Logger.LogInfo(eikthyrArmorSetAB);
            meCraftingMaterialsAB = AssetUtils.LoadAssetBundleFromResources("me_craftingobjects");
            Jotunn.Logger.LogInfo(meCraftingMaterialsAB);
            eikthyrsArmamentAB = AssetUtils.LoadAssetBundleFromResources("eikthyrsarmament");
            Jotunn.Logger.LogInfo(eikthyrsArmamentAB);
            meMiscContentAB = AssetUtils.LoadAssetBundleFromResources("me_misccontent");
            Jotunn.Logger.LogInfo(meMiscContentAB);
        }

        private void CreateCustomContent()
        {
            // Reads from meMiscContentAB, so LoadAssets must have run first. The icons are used by
            // the SEinit methods below.
            fx_Potion_eikthyrsenergy = meMiscContentAB.LoadAsset<GameObject>("fx_Potion_eikthyrsenergy");
            sprite_eikthyrsEnergy_Icon = meMiscContentAB.LoadAsset<Sprite>("MeadEikthyr_Icon");
            sprite_eikthyrsWill_Icon = meMiscContentAB.LoadAsset<Sprite>("EikthyrsOrder_Icon");
        }
        private void LoadStatusEffects()
        {
            // All five set items get the same set name, a set size of 5 and the same effect.
            // SE_EikthyrsEnergy and SE_EikthyrsWill both search the equipped items for the string
            // "eikthyrswill", so changing it here means changing it there too.
            se_EikthyrsWill = SEinit_EikthyrsWill();
            ItemManager.Instance.AddStatusEffect(se_EikthyrsWill);
            // Five pieces: sword, shield, helmet, chest and legs.
            int setSize = 5;

            item_EikthyrsMight.ItemDrop.m_itemData.m_shared.m_setName = "eikthyrswill";
            item_EikthyrsMight.ItemDrop.m_itemData.m_shared.m_setSize = setSize;
            item_EikthyrsMight.ItemDrop.m_itemData.m_shared.m_setStatusEffect = se_EikthyrsWill.StatusEffect;

            item_EikthyrsOrder.ItemDrop.m_itemData.m_shared.m_setName = "eikthyrswill";
            item_EikthyrsOrder.ItemDrop.m_itemData.m_shared.m_setSize = setSize;
            item_EikthyrsOrder.ItemDrop.m_itemData.m_shared.m_setStatusEffect = se_EikthyrsWill.StatusEffect;

            item_EikthyrsHelmet.ItemDrop.m_itemData.m_shared.m_setName = "eikthyrswill";
            item_EikthyrsHelmet.ItemDrop.m_itemData.m_shared.m_setSize = setSize;
            item_EikthyrsHelmet.ItemDrop.m_itemData.m_shared.m_setStatusEffect = se_EikthyrsWill.StatusEffect;

            item_EikthyrsChest.ItemDrop.m_itemData.m_shared.m_setName = "eikthyrswill";
            item_EikthyrsChest.ItemDrop.m_itemData.m_shared.m_setSize = setSize;
            item_EikthyrsChest.ItemDrop.m_itemData.m_shared.m_setStatusEffect = se_EikthyrsWill.StatusEffect;

            item_EikthyrsLegs.ItemDrop.m_itemData.m_shared.m_setName = "eikthyrswill";
            item_EikthyrsLegs.ItemDrop.m_itemData.m_shared.m_setSize = setSize;
            item_EikthyrsLegs.ItemDrop.m_itemData.m_shared.m_setStatusEffect = se_EikthyrsWill.StatusEffect;

            se_EikthyrsEnergy = SEinit_EikthyrsEnergy();
            ItemManager.Instance.AddStatusEffect(se_EikthyrsEnergy);

            // Drinking the mead applies the energy effect, which is given a 600-second m_ttl in
            // SEinit_EikthyrsEnergy.
            cons_MeadEikthyr.ItemDrop.m_itemData.m_shared.m_consumeStatusEffect = se_EikthyrsEnergy.StatusEffect;
        }

        /// <summary>
        /// The object name "EikthyrsWill" is the name SE_EikthyrsEnergy passes to HaveStatusEffect.
        /// The dollar tokens match keys in LocalizationCustom.
        /// </summary>
        CustomStatusEffect SEinit_EikthyrsWill() { 
        SE_EikthyrsWill se_eikthyrswill = ScriptableObject.CreateInstance<SE_EikthyrsWill>();
            se_eikthyrswill.name = "EikthyrsWill";
            se_eikthyrswill.m_name = "$se_eikthyrswill";
            se_eikthyrswill.m_tooltip = "$se_eikthyrswill_tooltip";
            se_eikthyrswill.m_startMessage = "$se_eikthyrswill_start";
            se_eikthyrswill.m_startMessageType = MessageHud.MessageType.Center;
            se_eikthyrswill.m_stopMessage = "$se_eikthyrswill_end";
            se_eikthyrswill.m_stopMessageType = MessageHud.MessageType.Center;
            se_eikthyrswill.m_icon = sprite_eikthyrsWill_Icon;

            return new CustomStatusEffect(se_eikthyrswill, fixReference: false);
        }

        CustomStatusEffect SEinit_EikthyrsEnergy()
        {
            SE_EikthyrsEnergy se_eikthyrsenergy = ScriptableObject.CreateInstance<SE_EikthyrsEnergy>();
            se_eikthyrsenergy.name = "EikthyrsEnergy";
            se_eikthyrsenergy.m_name = "$se_eikthyrsenergy";
            se_eikthyrsenergy.m_tooltip = "$se_eikthyrsenergy_tooltip";
            se_eikthyrsenergy.m_startMessage = "$se_eikthyrsenergy_start";
            se_eikthyrsenergy.m_startMessageType = MessageHud.MessageType.Center;
            se_eikthyrsenergy.m_stopMessage = "$se_eikthyrsenergy_end";
            se_eikthyrsenergy.m_stopMessageType = MessageHud.MessageType.Center;
            // 600 seconds, which is ten minutes.
            se_eikthyrsenergy.m_ttl = 600;
            se_eikthyrsenergy.m_icon = sprite_eikthyrsEnergy_Icon;

            return new CustomStatusEffect(se_eikthyrsenergy, fixReference: false);
        }

        private void CreateCraftingMaterials()
        {
            ItemConfig config = new ItemConfig();

            // HardAntlerRefined is the only item created with the third argument set to false; all
            // the others pass true.
            CustomItem ci_crafting_1 = new CustomItem(meCraftingMaterialsAB, "HardAntlerRefined", false, config);
            ItemManager.Instance.AddItem(ci_crafting_1);

            ci_crafting_1 = new CustomItem(meCraftingMaterialsAB, "EssenceOfMeadows", true, config);
            ItemManager.Instance.AddItem(ci_crafting_1);

            ci_crafting_1 = new CustomItem(meCraftingMaterialsAB, "EssenceOfEikthyr", true, config);
            ItemManager.Instance.AddItem(ci_crafting_1);

            // The heart is also the item that CreateCustomDropTables adds to the boss's drops,
            // loaded there directly from the same bundle.
            item_heartOfEikthyr = new CustomItem(meCraftingMaterialsAB, "HeartOfEikthyr", true, config);
            ItemManager.Instance.AddItem(item_heartOfEikthyr);

            ci_crafting_1 = new CustomItem(meCraftingMaterialsAB, "MeadBaseEikthyr", true, config);
            ItemManager.Instance.AddItem(ci_crafting_1);
        }

        private void CreateCustomFermenterRecipe()
        {
            FermenterConversionConfig meadEikthyrConversion = new FermenterConversionConfig();
                        
            meadEikthyrConversion.ToItem = "MeadEikthyr";
            meadEikthyrConversion.FromItem = "MeadBaseEikthyr";
            // One MeadBaseEikthyr in the fermenter yields 4 MeadEikthyr. Both names must match
            // item prefabs registered in CreateCraftingMaterials and CreateConsumables.
            meadEikthyrConversion.ProducedItems = 4;

            ItemManager.Instance.AddItemConversion(new CustomItemConversion(meadEikthyrConversion));
        }

        private void CreateConsumables()
        {
            ItemConfig config = new ItemConfig();

            // The mead is loaded from the crafting materials bundle, not the misc content bundle.
            cons_MeadEikthyr = new CustomItem(meCraftingMaterialsAB, "MeadEikthyr", true, config);
            ItemManager.Instance.AddItem(cons_MeadEikthyr);
        }
        private void CreateEikthyrsArmaments()
        {
            ItemConfig config = new ItemConfig();

            item_EikthyrsMight = new CustomItem(eikthyrsArmamentAB, "EikthyrsMight", true, config);
            ItemManager.Instance.AddItem(item_EikthyrsMight);

            item_EikthyrsOrder = new CustomItem(eikthyrsArmamentAB, "EikthyrsOrder", true, config);
            ItemManager.Instance.AddItem(item_EikthyrsOrder);
        }

        private void CreateEikthyrArmorSet()
        {
            ItemConfig config = new ItemConfig();

            item_EikthyrsChest = new CustomItem(eikthyrArmorSetAB, "ArmorEikthyrChest", true, config);
            ItemManager.Instance.AddItem(item_EikthyrsChest);

            item_EikthyrsHelmet = new CustomItem(eikthyrArmorSetAB, "HelmetEikthyr", true, config);
            ItemManager.Instance.AddItem(item_EikthyrsHelmet);
            
            item_EikthyrsLegs = new CustomItem(eikthyrArmorSetAB, "ArmorEikthyrLegs", true, config);
            ItemManager.Instance.AddItem(item_EikthyrsLegs);
        }

        private void CreateCustomDropTables()
        {  
            CharacterDrop.Drop drop;

            // Chance 1f, with both minimum and maximum set to 1, gives exactly one heart on every
            // kill.
            drop = new CharacterDrop.Drop
            {
                m_prefab = meCraftingMaterialsAB.LoadAsset<GameObject>("HeartOfEikthyr"),
                m_onePerPlayer = false,
                m_amountMin = 1,
                m_amountMax = 1,
                m_chance = 1f
            };

            // Appends to the Eikthyr prefab's existing drops rather than replacing them.
            CreatureManager.Instance.GetCreaturePrefab("Eikthyr").GetComponent<CharacterDrop>().m_drops.Add(drop);
            // Unsubscribing stops the drop from being added a second time if the event is raised
            // again.
            CreatureManager.OnVanillaCreaturesAvailable -= CreateCustomDropTables;
        }

        private void AddRecipeList()
        {
            // Fetch from Baked Recipes
            List<RecipeConfig> recipeConfigList = CustomRecipesLoader.GetRecipes();

            // Each config from CustomRecipesLoader becomes one recipe; an empty list adds none.
            foreach (RecipeConfig recipeConfig in recipeConfigList)
            {
                ItemManager.Instance.AddRecipe(new CustomRecipe(recipeConfig));
            }
        }
    }
}
