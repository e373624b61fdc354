using DefineEnum;
using DefineStruct;
using UnityEngine;
using Object = UnityEngine.Object;
using Xunit;

// A wave is won and the next begins; the touch attack; the hero's death and revival.
// Then the rules they rest on: dodge and the damage floor, and the coins' gold bonuses.
[Collection("Engine")]
public class WavePlayTests
{
    // The first start, the welcome story closed and wave 1 started, as the player does.
    static GameMain StartWave()
    {
        GameMain main = GameRun.Start();
        Engine.Run(2f);
        Object.FindObjectOfType<StoryPopup>().ClickCloseButton();
        main.ReTryButtonProcess();
        return main;
    }

    [Fact]
    public void AWaveIsWonAndTheNextBegins()
    {
        GameMain main = StartWave();
        DataManager dm = DataManager.instance;

        GameRun.RunUntil(() => dm.m_eGameResultType == GameResultType.WIN && main.AutoButton2.activeSelf);
        Assert.Equal(3, dm.m_nMonsterKillScore);
        Assert.True(dm.m_nGold > 20000);
        Assert.Equal(2, dm.m_nNowWave);

        main.ReTryButtonProcess();
        GameRun.RunUntil(() => dm.m_eGameState == GameState.PLAY, 5f);
        Assert.Equal("2", GameRun.Label("m_WaveCountLabel"));
        Assert.Equal(dm.vGameWaveData.Count, dm.m_nWaveInMaxMonsterCount);
        Assert.Empty(Engine.Exceptions);
    }

    // Wave 3000, the last (where a coupon or play leaves the player): its monsters, three stages
    // stronger, come and fall, and the next start goes on there.
    [Fact]
    public void TheLastWavePlaysAndTheNextStartGoesOnThere()
    {
        string folder = GameRun.NewSaveFolder();
        GameMain main = GameRun.Start(folder);
        DataManager dm = DataManager.instance;
        Engine.Run(2f);
        Object.FindObjectOfType<StoryPopup>().ClickCloseButton();
        dm.m_nLastPlayWave = dm.m_nNowWave = 3000;
        Engine.Step(); // the store prices the new last wave's gold before it starts
        // Each added stage grows on from the one before it.
        Assert.True(dm.vMonsterStat[509].nHp > dm.vMonsterStat[339].nHp && dm.vMonsterStat[340].nGoldMin > dm.vMonsterStat[170].nGoldMin);
        main.ReTryButtonProcess();
        GameRun.RunUntil(() => dm.m_eGameState == GameState.PLAY, 5f);
        dm.HeroManager[0].Stat.Att = 10000000000000; // past what an int stat level gives
        GameRun.RunUntil(() => dm.m_nMonsterKillScore > 0);
        Assert.Equal(12, dm.m_nWaveInMaxMonsterCount);
        Assert.Empty(Engine.Exceptions);
        Engine.Quit();

        GameRun.Start(folder);
        Assert.Equal("3000", GameRun.Label("m_WaveCountLabel"));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void TheTouchAttackAndTheFairysMissileKillAMonsterBeforeItReachesTheHero()
    {
        GameMain main = StartWave();
        DataManager dm = DataManager.instance;
        GameRun.RunUntil(() => dm.MonsterManager.Count > 0);
        MonsterObject first = dm.MonsterManager[0];

        // Still walking: the hero cannot hit it.
        Engine.Run(1f);
        Assert.Equal(first.Stat.HPMax, first.Stat.HP);

        // The attacker fairy's bonus missile flies to the monster nearest the hero.
        dm.CreateBonusMissile(main.AttackerFairy.transform.localPosition, dm.GetNearMonsterPosition());
        Engine.Run(0.6f);
        Assert.Equal(first.Stat.HPMax - dm.HeroManager[0].Stat.SwordEnergyAtt, first.Stat.HP);

        // Holding the right touch area attacks in Push mode (the default), not in Normal mode.
        TouchArea right = GameObject.Find("RightTouchObject").GetComponent<TouchArea>();
        main.ChangeTouchType();
        right.OnPress(true);
        Engine.Run(0.6f);
        Assert.Equal(first.Stat.HPMax - dm.HeroManager[0].Stat.SwordEnergyAtt, first.Stat.HP);
        main.ChangeTouchType();
        Engine.Run(0.6f);
        right.OnPress(false);
        Assert.Equal(0, first.Stat.HP);
        Assert.DoesNotContain(first, dm.MonsterManager);
        Assert.Equal(dm.HeroManager[0].Stat.HPMax, dm.HeroManager[0].Stat.HP);

        // Holding the left one heals.
        dm.HeroManager[0].Stat.HP = 100;
        GameObject.Find("LeftTouchObject").GetComponent<TouchArea>().OnPress(true);
        Engine.Run(0.2f);
        Assert.True(dm.HeroManager[0].Stat.HP > 100);
    }

    [Fact]
    public void TheHeroDiesTheWaveIsLostAndARevivalRestoresIt()
    {
        GameMain main = StartWave();
        DataManager dm = DataManager.instance;
        HeroObject hero = dm.HeroManager[0];
        hero.Stat.HP = 1;

        GameRun.RunUntil(() => main.PrevWaveButton.activeSelf);
        Assert.Equal(GameResultType.LOSE, dm.m_eGameResultType);
        Assert.Equal(CharacterState.DIE, hero.Stat.CharacterState);
        Assert.True(main.RevivalToAdButton.activeSelf && main.FreeRevivalButton.activeSelf);

        // The ad plays to the end: the hero stands again at full HP in the same wave.
        int killed = dm.m_nWaveinDieMonsterCount;
        main.RevivalToAdWatchButtonClick();
        GameRun.RunUntil(() => dm.m_eGameState == GameState.PLAY, 1f);
        Assert.Equal(hero.Stat.HPMax, hero.Stat.HP);
        Assert.Equal(killed, dm.m_nWaveinDieMonsterCount);
        GameRun.RunUntil(() => dm.m_eGameResultType == GameResultType.WIN && main.AutoButton2.activeSelf);

        // The free revival spent, the stone revival shows; without stones it sends to the store.
        main.ReTryButtonProcess();
        GameRun.RunUntil(() => dm.m_eGameState == GameState.PLAY, 5f);
        dm.m_nFreeRevivalCount = 1;
        hero.Stat.HP = 1;
        GameRun.RunUntil(() => main.RevivalToMagicStoneButton.activeSelf);
        main.RevivalToMagicStoneButtonClick();
        Assert.True(HDPopup.PopupManager.instance.IsActivePopup(PopupType.GotoStorePopup));
        dm.AddMagicStone(15, false);
        main.RevivalToMagicStoneButtonClick();
        Assert.Equal(5, dm.m_nMagicStone);
        Assert.Equal(GameState.PLAY, dm.m_eGameState);
        Assert.Empty(Engine.Exceptions);
    }

    // After a lost wave the next one brings a treasure box; untapped, it leaves as that wave ends.
    [Fact]
    public void AnUntappedTreasureBoxLeavesWhenItsWaveEnds()
    {
        StartWave();
        DataManager dm = DataManager.instance;
        dm.m_nLastPlayWave = 3;
        dm.GameLoseTreasureBoxFlag = true;
        GameRun.RunUntil(() => Object.FindObjectOfType<TreasureBox>() != null);
        GameRun.RunUntil(() => dm.m_eGameResultType == GameResultType.WIN);
        Engine.Step();
        Assert.Null(Object.FindObjectOfType<TreasureBox>());
    }

    [Fact]
    public void AMonsterHitIsDodgedOrCostsAttackLessDefenceAtLeastTen()
    {
        GameRun.Start();
        DataManager dm = DataManager.instance;
        HeroObject hero = dm.HeroManager[0];
        MonsterObject monster = Engine.CreateSceneObject("Monster").AddComponent<MonsterObject>();
        monster.SetUpStat(new MonsterStat { nHp = 10, fAttSpeed = 1f, fCoolTime = 1f });
        hero.Stat.HP = 100;
        hero.Stat.Def = 50;

        hero.Stat.Dex = 101;
        dm.AttackHeroToMonster(1000, monster);
        Assert.Equal(100, hero.Stat.HP);

        hero.Stat.Dex = 0;
        monster.Stat.CharacterState = CharacterState.ATTACKING;
        dm.AttackHeroToMonster(80, monster);
        Assert.Equal(70, hero.Stat.HP);
        // The hero stood: the monster goes on to its next attack.
        Assert.Equal(CharacterState.ATTACK, monster.Stat.CharacterState);
        dm.AttackHeroToMonster(40, monster);
        Assert.Equal(60, hero.Stat.HP);

        hero.Stat.HP = 5;
        monster.Stat.CharacterState = CharacterState.ATTACKING;
        dm.AttackHeroToMonster(80, monster);
        Assert.Equal(CharacterState.DYING, hero.Stat.CharacterState);
        Assert.Equal(CharacterState.ATTACKING, monster.Stat.CharacterState);
    }

    [Fact]
    public void ADroppedCoinPaysWithItsBonusesInOrderAnAchievementCoinAsIs()
    {
        GameMain main = GameRun.Start();
        DataManager dm = DataManager.instance;
        dm.m_vHeroSkillData[(int)SkillType.GoldUp].bSkillUseFlag = true;
        dm.m_vHeroSkillData[(int)SkillType.GoldUp].fSkillAbility = 0.5f;
        dm.m_fStoryGoldBonus = 0.2f;
        dm.m_vStoreBuffData[(int)StoreBuffType.Gold].bUseFlag = true;
        dm.m_vSpecialSkillItemList[SpecialSkillItemType.RichCat] = true;

        // 5 + 2 (skill) = 7, + 1 (story) = 8, x2 (buff) = 16, x2 (RichCat) = 32.
        long gold = dm.m_nGold;
        dm.CreateCoin(Vector3.zero, 5, 1);
        Engine.Run(2f);
        Assert.Equal(gold + 32, dm.m_nGold);

        gold = dm.m_nGold;
        dm.AchievementCreateCoin(5, main.gameObject);
        Engine.Run(2f);
        Assert.Equal(gold + 5, dm.m_nGold);
        Assert.True(dm.AllCoinGotFlag());
    }
}
