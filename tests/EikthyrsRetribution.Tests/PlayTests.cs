/*
 * Drives the two status effects on a stub player to check how they change the equipped weapon.
 * xUnit makes a new instance for each test, so the constructor sets up a fresh player as the local
 * player with two one-handed weapons, the first equipped and carrying the set name. The effects
 * are the instances the plug-in registered, reused by every test. Shown captures console output,
 * where Character.Message writes the start and end messages.
 */
using System;
using System.IO;
using EikthyrsRetribution.Assets.CustomScripts;
using UnityEngine;
using Xunit;

namespace EikthyrsRetribution.Tests
{
    public class PlayTests
    {
        /// <summary>
        /// Taken from an item rather than Host.Effect; ContentTests shows it is the same instance.
        /// </summary>
        private readonly StatusEffect will = Host.Item("EikthyrsMight").ItemDrop.m_itemData.m_shared.m_setStatusEffect;
        private readonly StatusEffect energy = Host.Item("MeadEikthyr").ItemDrop.m_itemData.m_shared.m_consumeStatusEffect;
        /// <summary>
        /// AddComponent builds the Player through its constructor, which also creates its SEMan.
        /// </summary>
        private readonly Player player = (Player)new GameObject("Player").AddComponent(typeof(Player));
        private readonly ItemDrop.ItemData weapon = new ItemDrop.ItemData { m_equiped = true };
        private readonly ItemDrop.ItemData otherWeapon = new ItemDrop.ItemData();

        public PlayTests()
        {
            Player.m_localPlayer = player;
            weapon.m_shared.m_itemType = ItemDrop.ItemData.ItemType.OneHandedWeapon;
            // Copies the set name from EikthyrsMight; otherWeapon keeps the empty default.
            weapon.m_shared.m_setName = Host.Item("EikthyrsMight").ItemDrop.m_itemData.m_shared.m_setName;
            otherWeapon.m_shared.m_itemType = ItemDrop.ItemData.ItemType.OneHandedWeapon;
            // AssertWeapon reads m_effectPrefabs[0], so the weapon needs one entry; its m_enabled
            // starts false.
            weapon.m_shared.m_secondaryAttack.m_triggerEffect.m_effectPrefabs = new[] { new EffectList.EffectData() };
            player.GetInventory().m_inventory.Add(weapon);
            player.GetInventory().m_inventory.Add(otherWeapon);
        }

        private static string Shown(Action play)
        {
            TextWriter standardOutput = System.Console.Out;
            StringWriter shown = new StringWriter();
            // Output is restored in finally even when an assertion inside play throws, so later
            // tests still write to the real console.
            System.Console.SetOut(shown);
            try
            {
                play();
            }
            finally
            {
                System.Console.SetOut(standardOutput);
            }
            return shown.ToString();
        }

        private void AssertWeapon(float range, float slash, float lightning, float stamina, bool effect)
        {
            ItemDrop.ItemData.SharedData shared = weapon.m_shared;
            Assert.Equal((range, slash, lightning, stamina, effect), (shared.m_secondaryAttack.m_attackRange, shared.m_damages.m_slash, shared.m_damages.m_lightning, shared.m_secondaryAttack.m_attackStamina, shared.m_secondaryAttack.m_triggerEffect.m_effectPrefabs[0].m_enabled));
        }

        private void WillAndEnergyOnThePlayer()
        {
            player.GetSEMan().AddStatusEffect(will);
            player.GetSEMan().AddStatusEffect(energy);
            // Will goes on before energy, and the one-second update comes last; the weapon is
            // expected to change only when Will is present.
            energy.UpdateStatusEffect(1f);
        }

        [Fact]
        public void EikthyrsEnergyEmpowersTheWeaponWithEikthyrsWillUntilItStops()
        {
            string shown = Shown(() =>
            {
                WillAndEnergyOnThePlayer();
                // While empowered, the weapon has range 15, slash 25, lightning 20, stamina 50 and
                // its trigger effect on.
                AssertWeapon(15, 25, 20, 50, true);
                energy.Stop();
            });
            // After Stop the weapon gets 2.4, 50, 0, 20 and off, not the zeros the constructor
            // left.
            AssertWeapon(2.4f, 50, 0, 20, false);
            Assert.Contains("$se_eikthyrsenergy_start", shown);
            Assert.Contains("$se_eikthyrsenergy_end", shown);
        }

        [Fact]
        public void EikthyrsEnergyLeavesTheWeaponAloneWithoutEikthyrsWill()
        {
            player.GetSEMan().AddStatusEffect(energy);
            energy.UpdateStatusEffect(1f);
            // All zero and off, as the constructor left them, so energy alone changed nothing.
            AssertWeapon(0, 0, 0, 0, false);
        }

        [Fact]
        public void EikthyrsEnergyLeavesAnotherWeaponAloneWithEikthyrsWill()
        {
            weapon.m_equiped = false;
            otherWeapon.m_equiped = true;
            WillAndEnergyOnThePlayer();
            // otherWeapon is the equipped one here, yet its slash stays 0.
            Assert.Equal(0f, otherWeapon.m_shared.m_damages.m_slash);
        }

        [Fact]
        public void EikthyrsWillResetsTheWeaponWhenItStops()
        {
            string shown = Shown(() =>
            {
                WillAndEnergyOnThePlayer();
                will.Stop();
            });
            AssertWeapon(2.4f, 50, 0, 20, false);
            Assert.Contains("$se_eikthyrswill_start", shown);
            Assert.Contains("$se_eikthyrswill_end", shown);
        }

        [Fact]
        public void BothEffectsResetTheRememberedWeaponAndNotTheOneItWasSwappedFor()
        {
            // Runs once per effect on the same shared instances, re-equipping the first weapon at
            // the start of each pass.
            foreach (StatusEffect statusEffect in new[] { energy, will })
            {
                weapon.m_equiped = true;
                otherWeapon.m_equiped = false;
                WillAndEnergyOnThePlayer();
                // Swapping weapons before Stop checks that the effect resets the weapon it
                // changed, not whichever one is equipped now.
                weapon.m_equiped = false;
                otherWeapon.m_equiped = true;
                statusEffect.Stop();
                AssertWeapon(2.4f, 50, 0, 20, false);
                Assert.Equal(0f, otherWeapon.m_shared.m_damages.m_slash);
            }
        }

        [Fact]
        public void CustomScriptPrintsItsDebugMessageOnTheGameConsole()
        {
            // AddComponent runs Console's Awake, which sets Console.instance, whose m_chatBuffer
            // the assertion reads.
            new GameObject("Console").AddComponent(typeof(Console));
            CustomScript customScript = (CustomScript)new GameObject("CustomScript").AddComponent(typeof(CustomScript));
            customScript.displayDebugMessage();
            Assert.Contains("I am a very important Debug Message!", Console.instance.m_chatBuffer);
        }
    }
}
