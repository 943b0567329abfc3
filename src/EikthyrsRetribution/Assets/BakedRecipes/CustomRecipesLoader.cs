/*
 * Builds the crafting recipes for the Eikthyr item set as Jotunn RecipeConfig objects and returns
 * them to the caller, which hands them on for registration. A static method with no shared state
 * creates nine recipes on each call: four at the cauldron and five at the forge. Cauldron outputs
 * feed later recipes, since EssenceOfMeadows goes into EssenceOfEikthyr and HardAntlerRefined, and
 * those two feed the mead base and the forge gear.
 */
#region Using

using System.Collections.Generic;
using Jotunn.Entities;
using Jotunn.Managers;
using Jotunn.Configs;

#endregion

namespace EikthyrsRetribution.Assets.BakedRecipes
{
    /// <summary>
    /// Holds no fields, so GetRecipes can be called at any time without setup.
    /// </summary>
    public class CustomRecipesLoader
    {
        /// <summary>
        /// Returns a new list on every call, and each recipe yields an Amount of 1 per craft.
        /// </summary>
        public static List<RecipeConfig> GetRecipes()
        {
            var recipes = new List<RecipeConfig>();


            var essenceOfMeadowsCraft = new RecipeConfig();
            essenceOfMeadowsCraft.Item = "EssenceOfMeadows";
            essenceOfMeadowsCraft.Amount = 1;
            essenceOfMeadowsCraft.CraftingStation = "piece_cauldron";
            // RequirementConfig arguments are item name, amount, amount per upgrade level and the
            // recover flag; a per-level value of 0 means the ingredient adds nothing to upgrades.
            essenceOfMeadowsCraft.AddRequirement(new RequirementConfig("Dandelion", 2, 0, false));
            essenceOfMeadowsCraft.AddRequirement(new RequirementConfig("Raspberry", 5, 0, false));
            essenceOfMeadowsCraft.AddRequirement(new RequirementConfig("Mushroom", 1, 0, false));
            essenceOfMeadowsCraft.AddRequirement(new RequirementConfig("NeckTail", 2, 0, false));
            recipes.Add(essenceOfMeadowsCraft);
            // The full raw cost of EssenceOfEikthyr is the meadows essence's 2 Dandelion, 5
            // Raspberry, 1 Mushroom and 2 NeckTail, plus one HeartOfEikthyr.
            var essenceOfEikthyrCraft = new RecipeConfig();
            essenceOfEikthyrCraft.Item = "EssenceOfEikthyr";
            essenceOfEikthyrCraft.Amount = 1;
            essenceOfEikthyrCraft.CraftingStation = "piece_cauldron";
            essenceOfEikthyrCraft.AddRequirement(new RequirementConfig("EssenceOfMeadows", 1, 0, false));
            essenceOfEikthyrCraft.AddRequirement(new RequirementConfig("HeartOfEikthyr", 1, 0, false));
            recipes.Add(essenceOfEikthyrCraft);

            // Each refined antler also consumes an EssenceOfMeadows, so every forge recipe that
            // asks for HardAntlerRefined indirectly needs those berries and herbs too.
            var hardAntlerRefined = new RecipeConfig();
            hardAntlerRefined.Item = "HardAntlerRefined";
            hardAntlerRefined.Amount = 1;
            hardAntlerRefined.CraftingStation = "piece_cauldron";
            hardAntlerRefined.AddRequirement(new RequirementConfig("EssenceOfMeadows", 1, 0, false));
            hardAntlerRefined.AddRequirement(new RequirementConfig("HardAntler", 1, 0, false));
            recipes.Add(hardAntlerRefined);

            // Counting its essence chain, one mead base uses 2 + 2 = 4 Dandelion in total.
            var meadBaseEikthyrCraft = new RecipeConfig();
            meadBaseEikthyrCraft.Item = "MeadBaseEikthyr";
            meadBaseEikthyrCraft.Amount = 1;
            meadBaseEikthyrCraft.CraftingStation = "piece_cauldron";
            meadBaseEikthyrCraft.AddRequirement(new RequirementConfig("EssenceOfEikthyr", 1, 0, false));
            meadBaseEikthyrCraft.AddRequirement(new RequirementConfig("MushroomYellow", 4, 0, false));
            meadBaseEikthyrCraft.AddRequirement(new RequirementConfig("Dandelion", 2, 0, false));
            recipes.Add(meadBaseEikthyrCraft);


            // Crafting a helmet needs 3 ingredients and, it crafts at a forge
            var helmetEikthyr = new RecipeConfig();
            helmetEikthyr.Item = "HelmetEikthyr";
            helmetEikthyr.Amount = 1;
            helmetEikthyr.CraftingStation = "forge";
            // From here on, per-level amounts are nonzero, so the items can be upgraded; Bronze
            // costs 2 to craft and 2 more per upgrade level.
            helmetEikthyr.AddRequirement(new RequirementConfig("HardAntlerRefined", 1, 1, false));
            helmetEikthyr.AddRequirement(new RequirementConfig("Bronze", 2, 2, false));
            helmetEikthyr.AddRequirement(new RequirementConfig("DeerHide", 2, 2, false));
            recipes.Add(helmetEikthyr);
            var chestTier2 = new RecipeConfig();
            chestTier2.Item = "ArmorEikthyrChest";
            chestTier2.Amount = 1;
            chestTier2.CraftingStation = "forge";
            chestTier2.AddRequirement(new RequirementConfig("HardAntlerRefined", 2, 1, false));
            chestTier2.AddRequirement(new RequirementConfig("Bronze", 4, 2, false));
            chestTier2.AddRequirement(new RequirementConfig("DeerHide", 6, 3, false));
            // With a per-level value of 0, EssenceOfEikthyr is needed only for the first craft of
            // the chest and not for its upgrades.
            chestTier2.AddRequirement(new RequirementConfig("EssenceOfEikthyr", 1, 0, false));
            recipes.Add(chestTier2);
            var legsTier2 = new RecipeConfig();
            legsTier2.Item = "ArmorEikthyrLegs";
            legsTier2.Amount = 1;
            legsTier2.CraftingStation = "forge";
            legsTier2.AddRequirement(new RequirementConfig("HardAntlerRefined", 1, 1, false));
            legsTier2.AddRequirement(new RequirementConfig("Bronze", 3, 2, false));
            legsTier2.AddRequirement(new RequirementConfig("DeerHide", 4, 2, false));
            recipes.Add(legsTier2);
            var eikthyrsMight = new RecipeConfig();
            eikthyrsMight.Item = "EikthyrsMight";
            eikthyrsMight.Amount = 1;
            eikthyrsMight.CraftingStation = "forge";
            // This is the largest Bronze cost in the set: 10 to craft and 5 for each upgrade
            // level.
            eikthyrsMight.AddRequirement(new RequirementConfig("Bronze", 10, 5, false));
            eikthyrsMight.AddRequirement(new RequirementConfig("DeerHide", 4, 2, false));
            eikthyrsMight.AddRequirement(new RequirementConfig("EssenceOfEikthyr", 1, 0, false));
            // Wood has a per-level amount equal to its base, so each upgrade costs as much Wood as
            // the first craft.
            eikthyrsMight.AddRequirement(new RequirementConfig("Wood", 4, 4, false));
            recipes.Add(eikthyrsMight);
            var eikthyrsOrder = new RecipeConfig();
            eikthyrsOrder.Item = "EikthyrsOrder";
            eikthyrsOrder.Amount = 1;
            eikthyrsOrder.CraftingStation = "forge";
            eikthyrsOrder.AddRequirement(new RequirementConfig("HardAntlerRefined", 2, 1, false));
            eikthyrsOrder.AddRequirement(new RequirementConfig("Bronze", 6, 3, false));
            eikthyrsOrder.AddRequirement(new RequirementConfig("Wood", 4, 4, false));
            recipes.Add(eikthyrsOrder);
            // Intermediate items come earlier in the list than the recipes that consume them.
            return recipes;
        }
    }
}
