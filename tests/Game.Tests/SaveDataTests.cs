/*
 * Round-trips the save through DataManager without a scene. Load builds a DataManager on a new
 * GameObject, points it at a folder, loads the tables, fills the keyed lists the read expects, and
 * reads the save. Play changes one value in each saved group, and State collects those values, so
 * comparing State before a save with State after a reload shows each group survives. Comparing the
 * decrypted bytes of two saves covers every field Play leaves alone. Crypt reaches the private
 * EncryptFile and DecryptFile by reflection, so the tests can read stored bytes and build their
 * own.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using DefineEnum;
using DefineStruct;
using UnityEngine;
using Object = UnityEngine.Object;
using Xunit;

// SaveDataFile writes what ReadDataFile reads back (PlayerPrefs and the backup file),
// ReadGoogleSaveDataFile reads the cloud layout, and a bad save starts a new game.
[Collection("Engine")]
public class SaveDataTests
{
    // A DataManager as GameMain.Awake readies it: tables, then the save.
    static DataManager Load(string folder, bool backup = false)
    {
        Engine.Reset();
        Application.persistentDataPath = folder;
        DataManager dm = new GameObject("DataManager").AddComponent<DataManager>();
        dm.InternalStoragePathLoad();
        dm.LocalDataRead();
        // DataAllReset (it needs the Game scene) keys these by type.
        for (int i = 0; i < (int)RuneType.Max; i++) dm.m_vRuneInfoList[(RuneType)i] = new RuneInfo();
        for (int i = 0; i < (int)SpecialSkillItemType.SpecialSkillItemTypeMax; i++) dm.m_vSpecialSkillItemList[(SpecialSkillItemType)i] = false;
        // The flag must be set before the read. BackupFileLoadsWhenAsked shows that the read
        // clears it.
        dm.m_bBackupFileLoadFlag = backup;
        dm.ReadDataFile(false);
        return dm;
    }

    static byte[] Crypt(DataManager dm, string name, byte[] data)
    {
        // Finds the private instance method by name. If no method has that name, GetMethod returns
        // null and the Invoke call throws.
        return (byte[])typeof(DataManager).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dm, new object[] { data });
    }

    static byte[] Plain(DataManager dm)
    {
        // The save sits in PlayerPrefs as Base64 of the encrypted bytes. This returns the
        // decrypted bytes, so layouts can be compared.
        return Crypt(dm, "DecryptFile", Convert.FromBase64String(PlayerPrefs.GetString("SaveData")));
    }

    // One changed value in every field group and counted block.
    static void Play(DataManager dm)
    {
        dm.m_bFirstPlayFlag = false;
        // This gold value is above the int range, so the test checks that the 64-bit field is
        // saved whole.
        dm.m_nGold = 12345678901;
        dm.m_nMagicStone = 77;
        dm.m_nBuyAccMagicStone = 5;
        dm.m_nNowWave = 42;
        dm.m_nLastPlayWave = 45;
        // Sets up the story data before entry 0 is changed below.
        dm.Storyinitialize();
        dm.m_nHeroAttLevel = 7;
        dm.m_nHeroRecoveryLevel = 3;
        dm.TotalPlayTime = 321;
        dm.m_bSoundFlag = false;
        dm.m_nFreeRevivalCount = 2;
        dm.m_vEquipStorage[EquipmentType.Shield] = 3;
        dm.m_vAchievementData[(AchievementConditionType)1].nRewardConditionCount = 9;
        dm.m_vStoryData[0].nWantedNowCount = 4;
        dm.m_vStoryData[0].bCompleteFlag = true;
        dm.m_vMonsterDeathCountData[2] = 11;
        dm.m_vHeroSkillData[1].nSkillLevel = 4;
        dm.m_vHeroSkillData[1].bSkillUnlockStateFlag = true;
        dm.m_vHeroItemData[0].nItemCount = 6;
        dm.m_vStoreBuffData[4].fTime = 2.5f;
        dm.m_vStoreBuffData[4].bUseFlag = true;
        dm.vAttackerFairyInfo[1].ePurchaseState = FairyState.Open;
        dm.vHealerFairyInfo[2].ePurchaseState = FairyState.Open;
        dm.m_vPlayRewardData[0].bRewardCompleteFlag = true;
        dm.PlayRewardTime = 99;
        dm.nReviewPopupActiveCount = 3;
        dm.m_vStoreBuffAddData[2] = 8;
        dm.m_vStoreBuffActiveFlag[2] = true;
        dm.vSkillUsedInfo[3].eNowUsedState = (SkillUseDataSaveState)1;
        dm.vSkillUsedInfo[3].nWaitTime = 15;
        dm.m_bTutorialProgress[12] = true;
        dm.vHudleRewardData[0].bCompleteFlag = true;
        dm.vPackageProductData[0].bPackageBuyFlag = true;
        dm.vGPAchievementInfo[0].bCompleteFlag = true;
        dm.AdLimitTimeDate[1] = new DateTime(2030, 1, 2);
        dm.m_bPaidVersionFlag = true;
        dm.m_vRuneInfoList[RuneType.Attack].nRuneLevel = 2;
        dm.m_vRuneInfoList[RuneType.Attack].nRuneValue = 30;
        dm.UniqueID = "player-uuid";
        dm.nNowMissionIndex = 6;
        // Takes the last fairy level entry, so the end of that block is covered too.
        dm.vFairyLevelInfo[dm.vFairyLevelInfo.Count - 1].nFairyNowLevel = 3;
        dm.BossTicket = 4;
        dm.CreateTicketTime = 120;
        // This score also needs 64 bits.
        dm.vWorldBossStageData[0].nBestScore = 5000000000;
        dm.vWorldBossStageData[0].bStageClearFlag = true;
        dm.m_vSpecialSkillItemList[SpecialSkillItemType.DogKnight] = true;
    }

    // The values Play changes, as the game holds them.
    static object[] State(DataManager dm)
    {
        // Reads these elements once. fTime is rounded to three places, so a float rewritten
        // through the save compares by value.
        var story = dm.m_vStoryData[0];
        var skill = dm.m_vHeroSkillData[1];
        var buff = dm.m_vStoreBuffData[4];
        return new object[]
        {
            dm.m_bFirstPlayFlag, dm.m_nGold, dm.m_nMagicStone, dm.m_nBuyAccMagicStone, dm.m_nNowWave, dm.m_nLastPlayWave,
            dm.m_nHeroAttLevel, dm.m_nHeroRecoveryLevel, dm.TotalPlayTime, dm.m_bSoundFlag, dm.m_nFreeRevivalCount,
            dm.m_vEquipStorage[EquipmentType.Shield], dm.m_vAchievementData[(AchievementConditionType)1].nRewardConditionCount,
            story.nWantedNowCount, story.bCompleteFlag, dm.m_vMonsterDeathCountData[2], skill.nSkillLevel, skill.bSkillUnlockStateFlag,
            dm.m_vHeroItemData[0].nItemCount, Math.Round(buff.fTime, 3), buff.bUseFlag,
            dm.vAttackerFairyInfo[1].ePurchaseState, dm.vHealerFairyInfo[2].ePurchaseState, dm.m_vPlayRewardData[0].bRewardCompleteFlag,
            dm.PlayRewardTime, dm.nReviewPopupActiveCount, dm.m_vStoreBuffAddData[2], dm.m_vStoreBuffActiveFlag[2],
            dm.vSkillUsedInfo[3].eNowUsedState, dm.vSkillUsedInfo[3].nWaitTime, dm.m_bTutorialProgress[12],
            dm.vHudleRewardData[0].bCompleteFlag, dm.vPackageProductData[0].bPackageBuyFlag, dm.vGPAchievementInfo[0].bCompleteFlag,
            dm.AdLimitTimeDate[1], dm.m_bPaidVersionFlag, dm.m_vRuneInfoList[RuneType.Attack].nRuneLevel,
            dm.m_vRuneInfoList[RuneType.Attack].nRuneValue, dm.UniqueID, dm.nNowMissionIndex,
            dm.vFairyLevelInfo[dm.vFairyLevelInfo.Count - 1].nFairyNowLevel, dm.BossTicket, dm.CreateTicketTime,
            dm.vWorldBossStageData[0].nBestScore, dm.vWorldBossStageData[0].bStageClearFlag,
            dm.m_vSpecialSkillItemList[SpecialSkillItemType.DogKnight],
        };
    }

    [Fact]
    public void QuitAndStartAgainKeepsTheGame()
    {
        string folder = GameRun.NewSaveFolder();
        GameRun.Start(folder);
        Engine.Run(5);
        DataManager dm = DataManager.instance;
        // The first start shows the story popup. The second start must not, because the first-play
        // flag was saved as false.
        Assert.NotNull(Object.FindObjectOfType<StoryPopup>());
        Assert.False(dm.m_bFirstPlayFlag);
        dm.m_nMagicStone = 7;
        dm.m_nHeroAttLevel = 4;
        long gold = dm.m_nGold;
        // Quitting saves the game, and the next start in the same folder reads that save.
        Engine.Quit();

        GameRun.Start(folder);
        dm = DataManager.instance;
        Assert.Equal(gold, dm.m_nGold);
        Assert.Equal(7, dm.m_nMagicStone);
        Assert.Equal(4, dm.m_nHeroAttLevel);
        Engine.Run(5);
        Assert.Null(Object.FindObjectOfType<StoryPopup>());
    }

    [Fact]
    public void SavedGameComesBackFieldForField()
    {
        string folder = GameRun.NewSaveFolder();
        DataManager dm = Load(folder);
        Play(dm);
        object[] played = State(dm);
        dm.SaveDataFile();
        // Keeps the decrypted bytes of this save for the byte-for-byte check below.
        byte[] saved = Plain(dm);

        dm = Load(folder);
        Assert.Equal(played, State(dm));
        // Everything else: saving the loaded game writes the same bytes.
        dm.SaveDataFile();
        Assert.Equal(saved, Plain(dm));
    }

    [Fact]
    public void BackupFileLoadsWhenAsked()
    {
        string folder = GameRun.NewSaveFolder();
        DataManager dm = Load(folder);
        Play(dm);
        dm.SaveDataFile();
        // With the PlayerPrefs copy gone, only the backup file in the folder holds the save.
        PlayerPrefs.DeleteKey("SaveData");

        dm = Load(folder, backup: true);
        Assert.Equal(12345678901, dm.m_nGold);
        Assert.Equal(42, dm.m_nNowWave);
        // The read clears the backup flag once it has used it.
        Assert.False(dm.m_bBackupFileLoadFlag);
    }

    [Fact]
    public void CloudSaveReadsItsOwnLayout()
    {
        string folder = GameRun.NewSaveFolder();
        DataManager dm = Load(folder);
        Play(dm);
        dm.PurchaseFlag = true;
        dm.m_bPaidVersionFlag = false;
        dm.SaveDataFile();
        // The cloud layout is the local one without the bought-stone count after the stones.
        byte[] local = Plain(dm);
        // Keeps bytes 0 to 20 and drops 21 to 24, removing the four-byte bought-stone count that
        // sits at offset 21.
        byte[] cloud = local.Take(21).Concat(local.Skip(25)).ToArray();

        dm = Load(GameRun.NewSaveFolder());
        // Stones set before the read stay at 10 and the ad limit dates keep their default. Gold,
        // wave, PurchaseFlag and the special item come from the cloud bytes, and the paid-version
        // flag ends true even though the save held false.
        dm.m_nMagicStone = 10;
        // Cloud data arrives encrypted, so the trimmed bytes are encrypted first. The type
        // argument is the enum's default value.
        dm.ReadGoogleSaveDataFile(default(GoogleCloudDataType), Crypt(dm, "EncryptFile", cloud));
        Assert.Equal(12345678901, dm.m_nGold);
        Assert.Equal(42, dm.m_nNowWave);
        Assert.Equal(10, dm.m_nMagicStone);
        Assert.Equal(default(DateTime), dm.AdLimitTimeDate[1]);
        Assert.True(dm.PurchaseFlag);
        Assert.True(dm.m_bPaidVersionFlag);
        Assert.True(dm.m_vSpecialSkillItemList[SpecialSkillItemType.DogKnight]);
    }

    [Fact]
    public void CorruptOrMissingSaveStartsNewGame()
    {
        string folder = GameRun.NewSaveFolder();
        DataManager dm = Load(folder);
        Assert.True(dm.m_bFirstPlayFlag);

        // 100 zero bytes are not a readable save, so the read falls back to a new game: the
        // first-play flag is set, there is no gold and the wave is 1.
        PlayerPrefs.SetString("SaveData", Convert.ToBase64String(new byte[100]));
        dm = Load(folder);
        Assert.True(dm.m_bFirstPlayFlag);
        Assert.Equal(0, dm.m_nGold);
        Assert.Equal(1, dm.m_nNowWave);
        // The next save replaces the bad one.
        dm.m_nGold = 20000;
        dm.m_bFirstPlayFlag = false;
        // Saving over the bad entry makes the next load read these values.
        dm.SaveDataFile();
        dm = Load(folder);
        Assert.False(dm.m_bFirstPlayFlag);
        Assert.Equal(20000, dm.m_nGold);
    }
}
