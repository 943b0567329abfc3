/*
 * Checks, through Host, what the plug-in has registered after loading. This covers the counts of
 * items, recipes, conversions, status effects and localizations, and that English and German hold
 * one token set covering each status effect's texts. It also checks the item names and their
 * ItemDrop, recipe stations and requirements, the fermenter conversion, the armour set, the mead's
 * effect and Eikthyr's drop. All tests read the same manager lists, filled by the one plug-in load
 * in Host's static constructor.
 */
using System.Collections.Generic;
using System.Linq;
using Jotunn.Configs;
using Jotunn.Entities;
using Jotunn.Managers;
using UnityEngine;
using Xunit;

namespace EikthyrsRetribution.Tests
{
    public class ContentTests
    {
        /// <summary>
        /// Names come in registration order, and Assert.Equal against an array compares the
        /// sequence, so order matters where this is checked.
        /// </summary>
        private static IEnumerable<string> ItemNames => Host.Items.Items.Select(x => x.ItemPrefab.name);

        [Fact]
        public void LoadingThePluginRegistersItsContentFromTheFourBundles()
        {
            Assert.Equal(11, Host.Items.Items.Count);
            Assert.Equal(9, Host.Items.Recipes.Count);
            Assert.Single(Host.Items.ItemConversions);
            Assert.Equal(2, Host.Items.StatusEffects.Count);
            // m_icon starts null in StatusEffect, so this shows the plug-in gave each effect an
            // icon.
            Assert.All(Host.Items.StatusEffects, x => Assert.NotNull(x.StatusEffect.m_icon));
            Assert.Single(LocalizationManager.Instance.Localizations);
        }

        [Fact]
        public void EnglishAndGermanHoldTheSameTokensAndEveryStatusEffectToken()
        {
            CustomLocalization localization = Host.Localization;
            // Compared as an ordered sequence, so the languages must come back English first.
            Assert.Equal(new[] { "English", "German" }, localization.GetLanguages());
            // Sorting both key sets ignores the order tokens were added in, but a token missing
            // from either language still fails.
            Assert.Equal(localization.GetTranslations("English").Keys.OrderBy(x => x), localization.GetTranslations("German").Keys.OrderBy(x => x));
            foreach (StatusEffect statusEffect in Host.Items.StatusEffects.Select(x => x.StatusEffect))
            {
                foreach (string token in new[] { statusEffect.m_name, statusEffect.m_tooltip, statusEffect.m_startMessage, statusEffect.m_stopMessage })
                {
                    // Each text must be a $ token, whose key is looked up without the $; for
                    // example, $se_eikthyrsenergy_start is checked as se_eikthyrsenergy_start.
                    Assert.StartsWith("$", token);
                    Assert.Contains(token.Substring(1), localization.GetTranslations("English").Keys);
                }
            }
        }

        [Fact]
        public void TheElevenItemsComeWithTheirItemDrop()
        {
            string[] names = { "HardAntlerRefined", "EssenceOfMeadows", "EssenceOfEikthyr", "HeartOfEikthyr", "MeadBaseEikthyr", "MeadEikthyr", "EikthyrsMight", "EikthyrsOrder", "ArmorEikthyrChest", "HelmetEikthyr", "ArmorEikthyrLegs" };
            Assert.Equal(names, ItemNames);
            Assert.All(Host.Items.Items, x => Assert.NotNull(x.ItemDrop));
        }

        [Fact]
        public void TheNineRecipesMakeRegisteredItemsAtTheCauldronAndTheForge()
        {
            List<RecipeConfig> recipes = Host.Items.Recipes.Select(x => x.Config).ToList();
            // 4 plus 5 accounts for all 9 recipes, so no recipe may use another station.
            Assert.Equal(4, recipes.Count(x => x.CraftingStation == "piece_cauldron"));
            Assert.Equal(5, recipes.Count(x => x.CraftingStation == "forge"));
            Assert.All(recipes, x => Assert.Contains(x.Item, ItemNames));
            RecipeConfig helmet = recipes.Single(x => x.Item == "HelmetEikthyr");
            Assert.Equal(1, helmet.Amount);
            // Compares item, amount and amount per level in order; Recover is not checked.
            Assert.Equal(new[] { ("HardAntlerRefined", 1, 1), ("Bronze", 2, 2), ("DeerHide", 2, 2) }, helmet.Requirements.Select(x => (x.Item, x.Amount, x.AmountPerLevel)));
        }

        [Fact]
        public void TheFermenterTurnsMeadBaseIntoFourMeads()
        {
            FermenterConversionConfig conversion = Host.Items.ItemConversions.Single().Config;
            Assert.Equal(("MeadBaseEikthyr", "MeadEikthyr", 4), (conversion.FromItem, conversion.ToItem, conversion.ProducedItems));
            Assert.Contains(conversion.FromItem, ItemNames);
            Assert.Contains(conversion.ToItem, ItemNames);
        }

        [Fact]
        public void TheFivePiecesFormTheSetEikthyrsWill()
        {
            foreach (string name in new[] { "EikthyrsMight", "EikthyrsOrder", "HelmetEikthyr", "ArmorEikthyrChest", "ArmorEikthyrLegs" })
            {
                ItemDrop.ItemData.SharedData shared = Host.Item(name).ItemDrop.m_itemData.m_shared;
                Assert.Equal(("eikthyrswill", 5), (shared.m_setName, shared.m_setSize));
                // Assert.Same requires the very instance registered with ItemManager, so all five
                // pieces share one set effect.
                Assert.Same(Host.Effect("EikthyrsWill"), shared.m_setStatusEffect);
            }
        }

        [Fact]
        public void TheMeadGivesEikthyrsEnergyForTenMinutes()
        {
            StatusEffect energy = Host.Item("MeadEikthyr").ItemDrop.m_itemData.m_shared.m_consumeStatusEffect;
            Assert.Same(Host.Effect("EikthyrsEnergy"), energy);
            // m_ttl counts seconds, so 600 is ten minutes.
            Assert.Equal(600, energy.m_ttl);
        }

        [Fact]
        public void EikthyrDropsOneHeartOfEikthyrAndOnlyOnce()
        {
            GameObject heart = Host.Item("HeartOfEikthyr").ItemPrefab;
            GameObject eikthyr = new GameObject("Eikthyr");
            CharacterDrop characterDrop = (CharacterDrop)eikthyr.AddComponent(typeof(CharacterDrop));
            // Registering twice raises OnVanillaCreaturesAvailable twice; Assert.Single below then
            // shows the heart is added only once.
            CreatureManager.Instance.MakeVanillaCreaturesAvailable(eikthyr);
            CreatureManager.Instance.MakeVanillaCreaturesAvailable(eikthyr);
            CharacterDrop.Drop drop = Assert.Single(characterDrop.m_drops);
            Assert.Same(heart, drop.m_prefab);
            // These equal the Drop field defaults, so the test fails only if the plug-in changed
            // one of them.
            Assert.Equal((false, 1, 1, 1f), (drop.m_onePerPlayer, drop.m_amountMin, drop.m_amountMax, drop.m_chance));
        }
    }
}
