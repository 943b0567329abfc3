// Small working replacement for Jotunn, the modding library: its managers keep what a plug-in adds, for the game to read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using Jotunn.Configs;
using Jotunn.Entities;
using UnityEngine;

namespace Jotunn
{
    public static class Main
    {
        public const string ModGuid = "com.jotunn.jotunn";
    }

    public static class Logger
    {
        public static void LogInfo(object data)
        {
            System.Console.WriteLine("[Info   :Jotunn] " + data);
        }

        public static void LogError(object data)
        {
            System.Console.WriteLine("[Error  :Jotunn] " + data);
        }
    }
}

namespace Jotunn.Utils
{
    public enum CompatibilityLevel
    {
        EveryoneMustHaveMod
    }

    public enum VersionStrictness
    {
        Minor
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class NetworkCompatibilityAttribute : Attribute
    {
        public NetworkCompatibilityAttribute(CompatibilityLevel enforceModOnClients, VersionStrictness enforceSameVersion)
        {
        }
    }

    public static class AssetUtils
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AssetBundle LoadAssetBundleFromResources(string bundleName)
        {
            // This stub needs the exact resource name, unlike Jotunn, which takes the resource
            // whose name ends with bundleName.
            Stream stream = Assembly.GetCallingAssembly().GetManifestResourceStream(bundleName);
            if (stream == null)
            {
                Logger.LogError($"No embedded resource {bundleName} in the calling assembly");
                return null;
            }
            AssetBundle assetBundle = AssetBundle.LoadFromStream(stream);
            assetBundle.name = bundleName;
            return assetBundle;
        }
    }
}

namespace Jotunn.Configs
{
    public class ItemConfig
    {
    }

    public class RequirementConfig
    {
        public RequirementConfig(string item, int amount, int amountPerLevel, bool recover)
        {
            Item = item;
            Amount = amount;
            AmountPerLevel = amountPerLevel;
            Recover = recover;
        }

        public string Item { get; }
        public int Amount { get; }
        public int AmountPerLevel { get; }
        public bool Recover { get; }
    }

    public class RecipeConfig
    {
        public string Item { get; set; }
        public int Amount { get; set; }
        public string CraftingStation { get; set; }
        public List<RequirementConfig> Requirements { get; } = new List<RequirementConfig>();

        public void AddRequirement(RequirementConfig requirementConfig)
        {
            Requirements.Add(requirementConfig);
        }
    }

    public class FermenterConversionConfig
    {
        public string FromItem { get; set; }
        public string ToItem { get; set; }
        public int ProducedItems { get; set; }
    }
}

namespace Jotunn.Entities
{
    public class CustomLocalization
    {
        private readonly Dictionary<string, Dictionary<string, string>> translations = new Dictionary<string, Dictionary<string, string>>();

        public void AddTranslation(in string language, Dictionary<string, string> tokens)
        {
            if (!translations.TryGetValue(language, out Dictionary<string, string> known))
            {
                translations[language] = known = new Dictionary<string, string>();
            }
            foreach (KeyValuePair<string, string> token in tokens)
            {
                known[token.Key] = token.Value;
            }
        }

        public IEnumerable<string> GetLanguages()
        {
            return translations.Keys;
        }

        public IReadOnlyDictionary<string, string> GetTranslations(string language)
        {
            return translations[language];
        }
    }

    public class CustomItem
    {
        /// <summary>
        /// fixReference and itemConfig are ignored here, whereas Jotunn applies the item config and
        /// resolves the prefab's mock references when fixReference is set.
        /// </summary>
        public CustomItem(AssetBundle assetBundle, string assetName, bool fixReference, ItemConfig itemConfig)
        {
            ItemPrefab = assetBundle.LoadAsset<GameObject>(assetName);
            ItemDrop = ItemPrefab.GetComponent<ItemDrop>();
        }

        public GameObject ItemPrefab { get; }
        public ItemDrop ItemDrop { get; }
    }

    public class CustomStatusEffect
    {
        /// <summary>
        /// fixReference is ignored here, whereas Jotunn resolves the effect's mock references when
        /// it is set.
        /// </summary>
        public CustomStatusEffect(StatusEffect statusEffect, bool fixReference)
        {
            StatusEffect = statusEffect;
        }

        public StatusEffect StatusEffect { get; }
    }

    public class CustomItemConversion
    {
        public CustomItemConversion(FermenterConversionConfig config)
        {
            Config = config;
        }

        public FermenterConversionConfig Config { get; }
    }

    public class CustomRecipe
    {
        public CustomRecipe(RecipeConfig config)
        {
            Config = config;
        }

        public RecipeConfig Config { get; }
    }
}

namespace Jotunn.Managers
{
    public class LocalizationManager
    {
        public static LocalizationManager Instance { get; } = new LocalizationManager();

        public List<CustomLocalization> Localizations { get; } = new List<CustomLocalization>();

        public void AddLocalization(CustomLocalization customLocalization)
        {
            Localizations.Add(customLocalization);
        }
    }

    public class ItemManager
    {
        public static ItemManager Instance { get; } = new ItemManager();

        public List<CustomItem> Items { get; } = new List<CustomItem>();
        public List<CustomRecipe> Recipes { get; } = new List<CustomRecipe>();
        public List<CustomItemConversion> ItemConversions { get; } = new List<CustomItemConversion>();
        public List<CustomStatusEffect> StatusEffects { get; } = new List<CustomStatusEffect>();

        /// <summary>
        /// Adds without any check and returns nothing, unlike Jotunn, which returns whether the
        /// item was accepted and turns away invalid or duplicate items.
        /// </summary>
        public void AddItem(CustomItem customItem)
        {
            Items.Add(customItem);
        }

        public void AddRecipe(CustomRecipe customRecipe)
        {
            Recipes.Add(customRecipe);
        }

        public void AddItemConversion(CustomItemConversion customItemConversion)
        {
            ItemConversions.Add(customItemConversion);
        }

        public void AddStatusEffect(CustomStatusEffect customStatusEffect)
        {
            StatusEffects.Add(customStatusEffect);
        }
    }

    public class CreatureManager
    {
        public static CreatureManager Instance { get; } = new CreatureManager();

        public static event Action OnVanillaCreaturesAvailable;

        private readonly Dictionary<string, GameObject> creatures = new Dictionary<string, GameObject>();

        public GameObject GetCreaturePrefab(string name)
        {
            return creatures.TryGetValue(name, out GameObject prefab) ? prefab : null;
        }

        public void MakeVanillaCreaturesAvailable(params GameObject[] prefabs)
        {
            foreach (GameObject prefab in prefabs)
            {
                creatures[prefab.name] = prefab;
            }
            OnVanillaCreaturesAvailable?.Invoke();
        }
    }
}
