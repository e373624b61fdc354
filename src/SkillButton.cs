using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using DefineEnum;
using DefineStruct;

public class SkillButton : MonoBehaviour
{
    public UILabel SkillNameLabel;
    public int m_nSkillIndex;
    public bool isComplete() { throw new NotImplementedException(); }
    public void UseSkill() { throw new NotImplementedException(); }
    public void InitUseSkill() { throw new NotImplementedException(); }
    public void StopSkill() { throw new NotImplementedException(); }
    public void SkillReset() { throw new NotImplementedException(); }
    public void SkillButtonLockCheck() { throw new NotImplementedException(); }
}
