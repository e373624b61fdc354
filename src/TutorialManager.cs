using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using DefineEnum;
using DefineStruct;

public class TutorialManager : MonoBehaviour
{
    public static TutorialManager instance { get { throw new NotImplementedException(); } }
    public TutorialType CharacterUpgradeType;
    public void TutorialStart(TutorialType type) { throw new NotImplementedException(); }
    public void TutorialEnd(TutorialType type, bool flag) { throw new NotImplementedException(); }
}
