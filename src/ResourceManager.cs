using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using DefineEnum;
using DefineStruct;

public class ResourceManager
{
    public static ResourceManager GetInstance() { throw new NotImplementedException(); }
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
    public List<MonsterObjectEntry> MonsterObjectList;
    public void GeneralResourceLoad() { throw new NotImplementedException(); }
    public void GameStartMonsterObjectInitialize() { throw new NotImplementedException(); }
    public void BossGameStartLoadMonsterObject(int monsterIndex, string prefabName) { throw new NotImplementedException(); }
    public UnityEngine.Object GetMonsterObject(int monsterIndex) { throw new NotImplementedException(); }
    // element type of MonsterObjectList: name unknown; has a field MonsterObject read `as GameObject`.
    public class MonsterObjectEntry
    {
        public UnityEngine.Object MonsterObject;
    }
}
