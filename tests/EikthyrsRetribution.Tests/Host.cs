/*
 * Loads the plug-in once per test run and gives tests short ways into the managers it fills. The
 * static constructor runs before any Host member is first used, and it adds the BepInPlugin class
 * to a new GameObject.
 */
using System;
using System.Linq;
using System.Reflection;
using BepInEx;
using Jotunn.Entities;
using Jotunn.Managers;
using UnityEngine;

namespace EikthyrsRetribution.Tests
{
    internal static class Host
    {
        static Host()
        {
            Type pluginType = Assembly.Load("EikthyrsRetribution").GetTypes().Single(x => x.GetCustomAttribute<BepInPlugin>() != null);
            new GameObject("BepInEx_Manager").AddComponent(pluginType);
        }

        public static ItemManager Items => ItemManager.Instance;

        public static CustomLocalization Localization => LocalizationManager.Instance.Localizations.Single();

        public static CustomItem Item(string name)
        {
            // Single throws unless exactly one item has this name.
            return Items.Items.Single(x => x.ItemPrefab.name == name);
        }

        public static StatusEffect Effect(string name)
        {
            return Items.StatusEffects.Single(x => x.StatusEffect.name == name).StatusEffect;
        }
    }
}
