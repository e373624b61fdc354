using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using DefineEnum;
using DefineStruct;

/// <summary>
/// The dog knight's super missile (pooled by DataManager): flies ahead from the hero and hits the
/// first monster it meets (DataManager.SuperAttackToMonster), else leaves the screen.
/// </summary>
public class SuperMissile : MonoBehaviour
{
    // World units a second, and how near a monster counts as a hit.
    const float Speed = 2f;
    const float HitRange = 0.05f;

    void Update()
    {
        DataManager DM = DataManager.instance;
        transform.localPosition += new Vector3(Speed * Time.deltaTime * DM.GameSpeed, 0f, 0f);
        MonsterObject monster = DM.GetNearMonster(transform.localPosition);
        if (monster != null && monster.transform.localPosition.x - transform.localPosition.x <= HitRange)
        {
            DM.SuperAttackToMonster(monster);
            gameObject.SetActive(false);
        }
        else if (!Util.instance.isObjectInScreen(gameObject))
        {
            gameObject.SetActive(false);
        }
    }
}
