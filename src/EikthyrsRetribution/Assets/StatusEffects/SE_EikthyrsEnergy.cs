/*
 * A timed status effect that strengthens the secondary attack of the equipped weapon in the
 * "eikthyrswill" set, but only while the EikthyrsWill set effect is also active. Setup shows the
 * start message and triggers the start effects. UpdateStatusEffect is called with the elapsed time
 * dt and overwrites the weapon's range, slash and lightning damage, stamina cost and the enabled
 * flag of its first trigger effect prefab. Stop writes fixed base values back. The weapon found
 * during an update is kept in a field, so Stop can reset it even after it has been unequipped.
 */
using UnityEngine;

namespace EikthyrsRetribution.Assets.StatusEffects
{
    public class SE_EikthyrsEnergy : StatusEffect
    {
        /// <summary>
        /// Holds the last matching weapon seen by UpdateStatusEffect. It stays null until such a
        /// weapon is equipped while the effect is running.
        /// </summary>
        private ItemDrop.ItemData sword;

        /// <summary>
        /// Boosted values: range 15 instead of 2.4, stamina cost 50 instead of 20, and lightning 20
        /// instead of 0. Slash falls from 50 to 25, so the boost trades slash damage for lightning.
        /// </summary>
        private float newRange = 15;
        private float newSlashDamage = 25;
        private float newLightningDamage = 20;
        private float newStaminaCost = 50;
        /// <summary>
        /// Written back on Stop. They are fixed numbers, not values read from the weapon, so they
        /// have to stay in step with the weapon's own asset values.
        /// </summary>
        private float baseRange = 2.4f;
        private float baseSlashDamage = 50;
        private float baseLightningDamage = 0;
        private float baseStaminaCost = 20;

        /// <summary>
        /// Stores the character and shows the start message only when one is set. The plugin sets
        /// m_startMessage to "$se_eikthyrsenergy_start".
        /// </summary>
        public override void Setup(Character character)
        {
            m_character = character;
            if (!string.IsNullOrEmpty(m_startMessage))
            {
                m_character.Message(m_startMessageType, m_startMessage);
            }
            TriggerStartEffects();
        }

        public override void UpdateStatusEffect(float dt)
        {
            // This override does not call the base update, so it advances m_time by dt itself.
            m_time += dt;

            // Checks for the set effect by its object name "EikthyrsWill", which the plugin
            // attaches to the five set items. Drinking the mead without that effect active leaves
            // the weapon unchanged.
            if (m_character.GetSEMan().HaveStatusEffect("EikthyrsWill"))
            {
                // Only an equipped weapon with the set name "eikthyrswill" is changed. If none is
                // equipped, nothing is written in this update and the sword field keeps its
                // earlier value.
                if (Player.m_localPlayer.GetInventory().GetEquipedtems().Exists(x => x.IsWeapon() && x.m_shared.m_setName == "eikthyrswill"))
                {
                    sword = Player.m_localPlayer.GetInventory().GetEquipedtems().Find(x => x.IsWeapon() && x.m_shared.m_setName == "eikthyrswill");
                    // Each update assigns the same values again, so nothing builds up: range is
                    // set to 15 every time, not raised by 15.
                    Player.m_localPlayer.GetInventory().GetEquipedtems().Find(x => x.IsWeapon() && x.m_shared.m_setName == "eikthyrswill").m_shared.m_secondaryAttack.m_attackRange = newRange;
                    Player.m_localPlayer.GetInventory().GetEquipedtems().Find(x => x.IsWeapon() && x.m_shared.m_setName == "eikthyrswill").m_shared.m_damages.m_slash = newSlashDamage;
                    Player.m_localPlayer.GetInventory().GetEquipedtems().Find(x => x.IsWeapon() && x.m_shared.m_setName == "eikthyrswill").m_shared.m_damages.m_lightning = newLightningDamage;
                    Player.m_localPlayer.GetInventory().GetEquipedtems().Find(x => x.IsWeapon() && x.m_shared.m_setName == "eikthyrswill").m_shared.m_secondaryAttack.m_attackStamina = newStaminaCost;
                    // Enables the first trigger effect prefab of the secondary attack. Stop
                    // disables it again.
                    Player.m_localPlayer.GetInventory().GetEquipedtems().Find(x => x.IsWeapon() && x.m_shared.m_setName == "eikthyrswill").m_shared.m_secondaryAttack.m_triggerEffect.m_effectPrefabs[0].m_enabled = true;
                }
            }
        }

        /// <summary>
        /// Restores the base values in one of two ways. If a set weapon is still equipped it is
        /// reset directly; otherwise the remembered sword is reset, which covers a weapon
        /// unequipped while the effect ran. If neither exists, nothing is restored.
        /// </summary>
        public override void Stop()
        {
            if (!string.IsNullOrEmpty(m_stopMessage))
            {
                m_character.Message(m_stopMessageType, m_stopMessage);
            }
            if (Player.m_localPlayer.GetInventory().GetEquipedtems().Exists(x => x.IsWeapon() && x.m_shared.m_setName == "eikthyrswill"))
            {
                Player.m_localPlayer.GetInventory().GetEquipedtems().Find(x => x.IsWeapon() && x.m_shared.m_setName == "eikthyrswill").m_shared.m_secondaryAttack.m_attackRange = baseRange;
                Player.m_localPlayer.GetInventory().GetEquipedtems().Find(x => x.IsWeapon() && x.m_shared.m_setName == "eikthyrswill").m_shared.m_damages.m_slash = baseSlashDamage;
                Player.m_localPlayer.GetInventory().GetEquipedtems().Find(x => x.IsWeapon() && x.m_shared.m_setName == "eikthyrswill").m_shared.m_damages.m_lightning = baseLightningDamage;
                Player.m_localPlayer.GetInventory().GetEquipedtems().Find(x => x.IsWeapon() && x.m_shared.m_setName == "eikthyrswill").m_shared.m_secondaryAttack.m_attackStamina = baseStaminaCost;
                Player.m_localPlayer.GetInventory().GetEquipedtems().Find(x => x.IsWeapon() && x.m_shared.m_setName == "eikthyrswill").m_shared.m_secondaryAttack.m_triggerEffect.m_effectPrefabs[0].m_enabled = false;
            } 
            else if(sword != null)
            {
                sword.m_shared.m_secondaryAttack.m_attackRange = baseRange;
                sword.m_shared.m_damages.m_slash = baseSlashDamage;
                sword.m_shared.m_damages.m_lightning = baseLightningDamage;
                sword.m_shared.m_secondaryAttack.m_attackStamina = baseStaminaCost;
                sword.m_shared.m_secondaryAttack.m_triggerEffect.m_effectPrefabs[0].m_enabled = false;
            }
        }
    }
}
