/*
 * Loads the EikthyrsRetribution assembly, finds its class marked with BepInPlugin and starts it by
 * adding it as a component to a new GameObject. It then prints what the plug-in registered in the
 * shared manager singletons: items, recipes with their requirements, fermenter conversions, status
 * effects and localization languages. Last, it prints what a fresh Eikthyr object drops.
 */
using System;
using System.Linq;
using System.Reflection;
using BepInEx;
using Jotunn.Entities;
using Jotunn.Managers;
using UnityEngine;

// Single throws unless exactly one type in the assembly carries BepInPlugin.
Type pluginType = Assembly.Load("EikthyrsRetribution").GetTypes().Single(x => x.GetCustomAttribute<BepInPlugin>() != null);
BepInPlugin plugin = pluginType.GetCustomAttribute<BepInPlugin>();
System.Console.WriteLine($"Loading [{plugin.Name} {plugin.Version}]");
new GameObject("BepInEx_Manager").AddComponent(pluginType);

foreach (CustomItem item in ItemManager.Instance.Items)
{
    System.Console.WriteLine($"item {item.ItemPrefab.name}");
}
foreach (CustomRecipe recipe in ItemManager.Instance.Recipes)
{
    string requirements = string.Join(", ", recipe.Config.Requirements.Select(x => $"{x.Item} {x.Amount} (+{x.AmountPerLevel} a level)"));
    System.Console.WriteLine($"recipe {recipe.Config.Amount} {recipe.Config.Item} at {recipe.Config.CraftingStation}: {requirements}");
}
foreach (CustomItemConversion conversion in ItemManager.Instance.ItemConversions)
{
    System.Console.WriteLine($"fermenter {conversion.Config.FromItem} -> {conversion.Config.ProducedItems} {conversion.Config.ToItem}");
}
foreach (CustomStatusEffect statusEffect in ItemManager.Instance.StatusEffects)
{
    System.Console.WriteLine($"status effect {statusEffect.StatusEffect.name} ({statusEffect.StatusEffect.m_name}, {statusEffect.StatusEffect.m_ttl} s)");
}
foreach (CustomLocalization localization in LocalizationManager.Instance.Localizations)
{
    System.Console.WriteLine($"languages {string.Join(", ", localization.GetLanguages())}");
}

GameObject eikthyr = new GameObject("Eikthyr");
CharacterDrop characterDrop = (CharacterDrop)eikthyr.AddComponent(typeof(CharacterDrop));
// This call raises OnVanillaCreaturesAvailable, which is where the plug-in fills the drop list;
// until then m_drops is empty.
CreatureManager.Instance.MakeVanillaCreaturesAvailable(eikthyr);
foreach (CharacterDrop.Drop drop in characterDrop.m_drops)
{
    System.Console.WriteLine($"Eikthyr drops {drop.m_prefab.name} {drop.m_amountMin}-{drop.m_amountMax}, chance {drop.m_chance}");
}
