/*
 * Loads prefabs from Resources and keeps them in public fields for other code to instantiate.
 * GeneralResourceLoad fills the fixed missile, coin, item, rune and ticket prefabs.
 * GameStartMonsterObjectInitialize clears the monster list and loads one prefab per distinct
 * monster index in DataManager.vGameWaveData, and GetMonsterObject then looks these up. The wave
 * data and monster stats must already be loaded before that call.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads the prefabs the game instantiates: the pooled missiles, coins, items, runes and
/// tickets, and the monster prefab of each monster of the wave.
/// </summary>
public class ResourceManager
{
    static ResourceManager _instance;
    public static ResourceManager GetInstance()
    {
        if (_instance == null) _instance = new ResourceManager();
        return _instance;
    }

    public GameObject BonusObject;
    public GameObject SwordObject;
    public GameObject SuperMissileObject;
    public GameObject GameCoinObject;
    public GameObject GameBonusCoinObject;
    public GameObject NGUICoinObject;
    public GameObject GameItem1Object;
    public GameObject GameItem2Object;
    public GameObject GameItem3Object;
    public GameObject GameItem4Object;
    public GameObject RuneSObject;
    public GameObject RuneCObject;
    public GameObject RuneEObject;
    public GameObject RuneAObject;
    public GameObject RuneHObject;
    public GameObject TicketObject;
    /// <summary>
    /// Holds at most one entry per monster index; lookups are linear, through Exists and Find.
    /// </summary>
    public List<MonsterObjectEntry> MonsterObjectList = new List<MonsterObjectEntry>();

    public class MonsterObjectEntry
    {
        public int nMonsterIndex;
        public Object MonsterObject;
    }

    static GameObject Load(string name)
    {
        // The as cast gives null when the path has no asset or the asset is not a GameObject.
        return Resources.Load("Prefab/Object/" + name) as GameObject;
    }

    public void GeneralResourceLoad()
    {
        BonusObject = Load("BonusMissile");
        SwordObject = Load("SwordEnergy");
        SuperMissileObject = Load("SuperMissile");
        GameCoinObject = Load("Coin");
        GameBonusCoinObject = Load("BonusCoin");
        NGUICoinObject = Load("NGUICoin");
        GameItem1Object = Load("Item1");
        GameItem2Object = Load("Item2");
        GameItem3Object = Load("Item3");
        GameItem4Object = Load("Item4");
        RuneSObject = Load("RuneS");
        RuneCObject = Load("RuneC");
        RuneEObject = Load("RuneE");
        RuneAObject = Load("RuneA");
        RuneHObject = Load("RuneH");
        TicketObject = Load("Ticket");
    }

    /// <summary>Loads the prefab of each monster the current wave creates.</summary>
    public void GameStartMonsterObjectInitialize()
    {
        DataManager DM = DataManager.instance;
        MonsterObjectList.Clear();
        for (int i = 0; i < DM.vGameWaveData.Count; i++)
        {
            int index = DM.vGameWaveData[i].nMonsterIndex;
            // The wave's monster index is also the key used to read the monster's stats and so its
            // prefab name.
            BossGameStartLoadMonsterObject(index, DM.vMonsterStat[index].strPrefabName);
        }
    }

    public void BossGameStartLoadMonsterObject(int monsterIndex, string prefabName)
    {
        // A monster already loaded is skipped, so a wave that lists the same monster three times
        // loads its prefab once.
        if (MonsterObjectList.Exists(e => e.nMonsterIndex == monsterIndex)) return;
        MonsterObjectEntry entry = new MonsterObjectEntry();
        entry.nMonsterIndex = monsterIndex;
        // A missing prefab stores null, which GetMonsterObject returns just as it does for an
        // unknown index.
        entry.MonsterObject = Resources.Load("Prefab/Monster/" + prefabName);
        MonsterObjectList.Add(entry);
    }

    public Object GetMonsterObject(int monsterIndex)
    {
        MonsterObjectEntry entry = MonsterObjectList.Find(e => e.nMonsterIndex == monsterIndex);
        return entry == null ? null : entry.MonsterObject;
    }
}
