/*
 * The set effect of the five Eikthyr's Will items. It shows start and end messages, and when it
 * ends it resets the set weapon's secondary attack to the same base values that SE_EikthyrsEnergy
 * restores. Setup remembers an equipped weapon so that Stop has something to reset once the set
 * weapon is no longer equipped. SE_EikthyrsEnergy looks for this effect by the name "EikthyrsWill"
 * before it boosts the weapon.
 */
using UnityEngine;

namespace EikthyrsRetribution.Assets.StatusEffects
{
    public class SE_EikthyrsWill : StatusEffect
    {
        /// <summary>
        /// Holds the first equipped weapon of any kind found at Setup. Unlike the check in Stop,
        /// this lookup does not require the "eikthyrswill" set name.
        /// </summary>
        private ItemDrop.ItemData sword;

        /// <summary>
        /// These match the base values in SE_EikthyrsEnergy, so whichever effect ends, the weapon
        /// returns to the same numbers.
        /// </summary>
        private float baseRange = 2.4f;
        private float baseSlashDamage = 50;
        private float baseLightningDamage = 0;
        private float baseStaminaCost = 20;

        /// <summary>
        /// Unlike the Setup in SE_EikthyrsEnergy, this one triggers no start effects.
        /// </summary>
        public override void Setup(Character character)
        {
            m_character = character;
            if (!string.IsNullOrEmpty(m_startMessage))
            {
                m_character.Message(m_startMessageType, m_startMessage);
            }
            if (Player.m_localPlayer.GetInventory().GetEquipedtems().Exists(x => x.IsWeapon()))
            {
                sword = Player.m_localPlayer.GetInventory().GetEquipedtems().Find(x => x.IsWeapon());
            }
        }

        /// <summary>
        /// Ending the set also removes any mead boost from the weapon, because these writes
        /// overwrite the values SE_EikthyrsEnergy set. SE_EikthyrsEnergy then stops reapplying
        /// them, since its check for EikthyrsWill now fails.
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
            else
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
