// Plain stand-in for Valheim, the game: the types the plug-in reads and writes, in the global namespace as the game has them.
using System.Collections.Generic;
using UnityEngine;

public class StatusEffect : ScriptableObject
{
    public string m_name = "";
    public string m_tooltip = "";
    public Sprite m_icon;
    public float m_ttl;
    public string m_startMessage = "";
    public MessageHud.MessageType m_startMessageType;
    public string m_stopMessage = "";
    public MessageHud.MessageType m_stopMessageType;
    protected Character m_character;
    protected float m_time;

    public virtual void Setup(Character character)
    {
        m_character = character;
    }

    public virtual void UpdateStatusEffect(float dt)
    {
        m_time += dt;
    }

    public virtual void Stop()
    {
    }

    /// <summary>
    /// Empty here, while the game spawns the effect's start effects from it.
    /// </summary>
    protected void TriggerStartEffects()
    {
    }
}

public class SEMan
{
    private readonly Character m_character;
    private readonly List<StatusEffect> m_statusEffects = new List<StatusEffect>();

    public SEMan(Character character)
    {
        m_character = character;
    }

    /// <summary>
    /// Keeps and sets up the very instance passed in, while the game's SEMan sets up a clone.
    /// </summary>
    public void AddStatusEffect(StatusEffect statusEffect)
    {
        m_statusEffects.Add(statusEffect);
        statusEffect.Setup(m_character);
    }

    public bool HaveStatusEffect(string name)
    {
        return m_statusEffects.Exists(x => x.name == name);
    }
}

public class MessageHud
{
    public enum MessageType
    {
        Center
    }
}

public class Character : MonoBehaviour
{
    private readonly SEMan m_seman;

    public Character()
    {
        m_seman = new SEMan(this);
    }

    public SEMan GetSEMan()
    {
        return m_seman;
    }

    /// <summary>
    /// Writes the message to the console, unlike the game, which shows it on the player's HUD.
    /// </summary>
    public void Message(MessageHud.MessageType type, string msg)
    {
        System.Console.WriteLine(msg);
    }
}

public class Player : Character
{
    public static Player m_localPlayer;
    private readonly Inventory m_inventory = new Inventory();

    public Inventory GetInventory()
    {
        return m_inventory;
    }
}

public class Inventory
{
    public List<ItemDrop.ItemData> m_inventory = new List<ItemDrop.ItemData>();

    public List<ItemDrop.ItemData> GetEquipedtems()
    {
        return m_inventory.FindAll(x => x.m_equiped);
    }
}

public class ItemDrop : MonoBehaviour
{
    public ItemData m_itemData = new ItemData();

    public class ItemData
    {
        public SharedData m_shared = new SharedData();
        public bool m_equiped;

        public enum ItemType
        {
            None,
            OneHandedWeapon,
            TwoHandedWeapon,
            Bow
        }

        public bool IsWeapon()
        {
            return m_shared.m_itemType == ItemType.OneHandedWeapon || m_shared.m_itemType == ItemType.TwoHandedWeapon || m_shared.m_itemType == ItemType.Bow;
        }

        public class SharedData
        {
            public ItemType m_itemType;
            public string m_setName = "";
            public int m_setSize;
            public StatusEffect m_setStatusEffect;
            public StatusEffect m_consumeStatusEffect;
            public Attack m_secondaryAttack = new Attack();
            public HitData.DamageTypes m_damages;
        }
    }
}

public class Attack
{
    public float m_attackRange;
    public float m_attackStamina;
    public EffectList m_triggerEffect = new EffectList();
}

public class EffectList
{
    public EffectData[] m_effectPrefabs = new EffectData[0];

    public class EffectData
    {
        public bool m_enabled;
    }
}

public class HitData
{
    public struct DamageTypes
    {
        public float m_slash;
        public float m_lightning;
    }
}

public class CharacterDrop : MonoBehaviour
{
    public List<Drop> m_drops = new List<Drop>();

    public class Drop
    {
        public GameObject m_prefab;
        public bool m_onePerPlayer;
        public int m_amountMin = 1;
        public int m_amountMax = 1;
        public float m_chance = 1f;
    }
}

public class Console : MonoBehaviour
{
    public static Console instance;
    public List<string> m_chatBuffer = new List<string>();

    private void Awake()
    {
        instance = this;
    }

    public void Print(string text)
    {
        m_chatBuffer.Add(text);
    }
}
