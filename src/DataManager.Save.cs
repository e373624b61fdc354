/*
 * Serializes the player's whole state into one binary blob, encrypts it with AES and keeps it as a
 * Base64 string in PlayerPrefs. A periodic copy also goes to a backup file. The order of writes is
 * the file format: every collection is written count-first and then entry by entry, except the ten
 * skill slots and the tutorial flags. InternalStoragePathLoad sets the backup path and interval,
 * so it must run before a save can reach the backup step.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using DefineEnum;

public partial class DataManager : MonoBehaviour
{
    /// <summary>
    /// Writes the save in the layout ReadDataFile reads, field for field, encrypts it and stores
    /// it Base64 under "SaveData". The first save and then every SaveBackupDataCount-th one also
    /// go, encrypted but not Base64, to the backup file. Nothing is saved while NotSaveFlag is set,
    /// while a save is running, or before the save has been loaded (it would overwrite it).
    /// </summary>
    public void SaveDataFile()
    {
        // Only one save runs at a time, and saving is refused until loading has finished.
        if (NotSaveFlag || m_bNowSavingFlag || !LoadDataFileCompleteFlag)
            return;
        m_bNowSavingFlag = true;
        try
        {
            MemoryStream ms = new MemoryStream();
            using (BinaryWriter writer = new BinaryWriter(ms))
            {
                // The counter goes up on every attempt, including one that later fails, so each
                // written save carries a number one higher than the last attempt.
                SaveDataFileVersion++;
                writer.Write((int)SaveDataFileVersion);
                writer.Write(m_bFirstPlayFlag);
                writer.Write(m_nGold);
                writer.Write(m_nMagicStone);
                writer.Write(m_nAccMagicStone);
                writer.Write(m_nBuyAccMagicStone);
                writer.Write(m_nNowWave);
                writer.Write(m_nAccGold);
                writer.Write(m_nDeathAfterLiveCount);
                writer.Write(m_nTouchHealCount);
                writer.Write(m_nDeathCount);
                writer.Write(m_nSkillUseCount);
                writer.Write(m_nCharacterUpgradeCount);
                writer.Write(m_nSkillUpgradeCount);
                writer.Write(m_nMonsterKillCount);
                writer.Write(m_nGetItemCount);
                writer.Write(m_nTreasureBoxGetCount);
                writer.Write(m_nEquipmentUpgradeCount);
                writer.Write(m_nWatchAdCount);
                writer.Write(m_nMonsterKillScore);
                writer.Write(m_nLastPlayWave);
                writer.Write(m_nHeroAttLevel);
                writer.Write(m_nHeroSwordLevel);
                writer.Write(m_nHeroHpLevel);
                writer.Write(m_nHeroDefLevel);
                writer.Write(m_nHeroCriticalLevel);
                writer.Write(m_nHeroRecoveryLevel);
                // The int cast drops the fractional seconds. For example, 125.9 is stored as 125.
                writer.Write((int)TotalPlayTime);
                writer.Write(m_bBGMFlag);
                writer.Write(m_bSoundFlag);
                writer.Write(m_bPushNotificationFlag);
                writer.Write(m_nFreeRevivalCount);

                // The dictionary is read by casting 0 to Count-1 to the enum, so its keys must be
                // exactly those values. A missing key throws, and the catch then drops the whole
                // save.
                writer.Write(m_vEquipStorage.Count);
                for (int i = 0; i < m_vEquipStorage.Count; ++i)
                    writer.Write(m_vEquipStorage[(EquipmentType)i]);

                writer.Write(m_nAchievementCompleteCount);

                writer.Write(m_vAchievementData.Count);
                foreach (DefineStruct.AchievementInfo info in m_vAchievementData.Values)
                {
                    // Each record carries its own nIndex alongside its progress and completion
                    // state.
                    writer.Write(info.nIndex);
                    writer.Write(info.nOrder);
                    writer.Write(info.nRewardConditionCount);
                    writer.Write(info.nRewardConditionCountMax);
                    writer.Write(info.bCompleteFlag);
                }

                writer.Write(m_vStoryData.Count);
                foreach (DefineStruct.StoryInfo story in m_vStoryData)
                {
                    writer.Write(story.nIndex);
                    writer.Write(story.nWantedNowCount);
                    writer.Write(story.bCompleteFlag);
                    writer.Write(story.bStoryScenePlayFlag);
                }

                writer.Write(m_vMonsterDeathCountData.Count);
                for (int i = 0; i < m_vMonsterDeathCountData.Count; ++i)
                    writer.Write(m_vMonsterDeathCountData[i]);

                writer.Write(m_vHeroSkillData.Count);
                foreach (DefineStruct.HeroSkillData skill in m_vHeroSkillData)
                {
                    writer.Write(skill.nSkillLevel);
                    writer.Write(skill.bSkillUnlockStateFlag);
                }

                writer.Write(m_vHeroItemData.Count);
                foreach (DefineStruct.DropItemInfo item in m_vHeroItemData)
                    writer.Write(item.nItemCount);

                // Buff times in thousandths, as the reader scales them back.
                writer.Write(m_vStoreBuffData.Length);
                foreach (DefineStruct.StoreBuffData buff in m_vStoreBuffData)
                {
                    // For example, 12.3456 seconds is written as the int 12346.
                    writer.Write(Mathf.RoundToInt(buff.fTime * 1000f));
                    writer.Write(buff.bUseFlag);
                }

                writer.Write(vAttackerFairyInfo.Count);
                foreach (DefineStruct.FairyInfo fairy in vAttackerFairyInfo)
                    writer.Write((int)fairy.ePurchaseState);
                writer.Write(vHealerFairyInfo.Count);
                foreach (DefineStruct.FairyInfo fairy in vHealerFairyInfo)
                    writer.Write((int)fairy.ePurchaseState);

                writer.Write(m_vPlayRewardData.Count);
                foreach (DefineStruct.PlayRewardData reward in m_vPlayRewardData)
                    writer.Write(reward != null && reward.bRewardCompleteFlag);

                writer.Write((int)PlayRewardTime);

                writer.Write(nReviewPopupActiveCount);
                writer.Write(bReviewPopupCompleteFlag);

                writer.Write(m_vStoreBuffAddData.Length);
                for (int i = 0; i < m_vStoreBuffAddData.Length; ++i)
                {
                    // m_vStoreBuffActiveFlag is read with the same index, so it must be at least
                    // as long as m_vStoreBuffAddData.
                    writer.Write(m_vStoreBuffAddData[i]);
                    writer.Write(m_vStoreBuffActiveFlag[i]);
                }

                // Ten skill slots with no count before them.
                for (int i = 0; i < 10; ++i)
                {
                    writer.Write((int)vSkillUsedInfo[i].eNowUsedState);
                    writer.Write(vSkillUsedInfo[i].nWaitTime);
                }

                // No count is written here, so a reader must take exactly as many flags as this
                // array holds.
                foreach (bool progress in m_bTutorialProgress)
                    writer.Write(progress);

                writer.Write(vHudleRewardData.Count);
                foreach (DefineStruct.HudleRewardData hudle in vHudleRewardData)
                    writer.Write(hudle.bCompleteFlag);

                writer.Write(vPackageProductData.Count);
                foreach (DefineStruct.PackageProductData package in vPackageProductData)
                    writer.Write(package.bPackageBuyFlag);

                writer.Write(vGPAchievementInfo.Count);
                foreach (DefineStruct.GPAchievementInfo gp in vGPAchievementInfo)
                    writer.Write(gp.bCompleteFlag);

                writer.Write(AdLimitTimeDate.Length);
                foreach (DateTime limit in AdLimitTimeDate)
                    writer.Write(limit.Ticks);

                writer.Write(m_bPaidVersionFlag);

                writer.Write(m_vRuneInfoList.Count);
                for (int i = 0; i < m_vRuneInfoList.Count; ++i)
                {
                    writer.Write(m_vRuneInfoList[(RuneType)i].nRuneLevel);
                    writer.Write(m_vRuneInfoList[(RuneType)i].nRuneValue);
                }

                // A null UniqueID is written as zero bytes. BinaryWriter writes a byte array
                // without a length, hence the explicit prefix. It counts bytes, not characters:
                // "abc" is written as 3 followed by 3 bytes.
                byte[] uuid = Encoding.UTF8.GetBytes(UniqueID ?? string.Empty);
                writer.Write(uuid.Length);
                writer.Write(uuid);

                writer.Write(nNowMissionIndex);
                writer.Write(nNowMissionCompleteValue);

                // The time the player was last seen, for the comeback reward: while one is still
                // pending, the time the player left before; otherwise now.
                bool serverRealTimeFlag = HDModel.NTPClient.IsLoaded();
                // The flag tells a reader whether a ticks value follows. When the network clock
                // isn't loaded, no time is written at all.
                writer.Write(serverRealTimeFlag);
                if (serverRealTimeFlag)
                    writer.Write((ComebackRewardFlag ? ServerRealTime : HDModel.NTPClient.CurrentTime()).Ticks);

                writer.Write(vFairyLevelInfo.Count);
                foreach (DefineStruct.FairyLevelInfo level in vFairyLevelInfo)
                {
                    writer.Write((int)level.nFiaryType);
                    writer.Write(level.nFiarySkillType);
                    writer.Write(level.nFairyNowLevel);
                }

                writer.Write(BossTicket);
                writer.Write((int)CreateTicketTime);

                writer.Write(vWorldBossStageData.Count);
                for (int i = 0; i < vWorldBossStageData.Count; ++i)
                {
                    writer.Write(vWorldBossStageData[i].nBestScore);
                    writer.Write(vWorldBossStageData[i].nBestStep);
                    writer.Write(vWorldBossStageData[i].bStageClearFlag);
                }

                writer.Write(PurchaseFlag);

                writer.Write(m_vSpecialSkillItemList.Count);
                for (int i = 0; i < m_vSpecialSkillItemList.Count; ++i)
                    writer.Write(m_vSpecialSkillItemList[(SpecialSkillItemType)i]);
            }

            // ToArray still works after the writer's using block has closed the stream.
            byte[] data = EncryptFile(ms.ToArray());
            // PlayerPrefs holds strings, so the encrypted bytes are Base64-encoded before they are
            // stored.
            PlayerPrefs.SetString("SaveData", Convert.ToBase64String(data));
            PlayerPrefs.Save();

            // This is a countdown. With SaveBackupDataCount 5, a reset sets it to 5, and the next
            // saves take it 4, 3, 2, 1, 0 and then -1, so every sixth save writes the backup. A
            // save that finds the index at 0 writes one at once.
            if (--m_nSaveBackupDataIndex < 0)
            {
                m_nSaveBackupDataIndex = SaveBackupDataCount;
                // Each backup overwrites the previous file with the same encrypted bytes that went
                // into PlayerPrefs, but not Base64-encoded.
                File.WriteAllBytes(SaveDataBackupPath, data);
            }
        }
        catch (Exception Error)
        {
            // A failure is only logged. If it happens before the PlayerPrefs write, the previous
            // save stays in place.
            Debug.Log("telviNo " + Error.Message + " : Save file was fail");
        }
        // The catch swallows every exception, so this reset always runs and the next save is never
        // blocked.
        m_bNowSavingFlag = false;
    }

    /// <summary>
    /// The save file's cipher: AES (CBC, PKCS7) keyed by the SHA-256 of the key string, with the
    /// random IV in front of the encrypted bytes.
    /// </summary>
    private static Aes FileCipher()
    {
        Aes aes = Aes.Create();
        // SHA-256 gives 32 bytes, so the cipher is AES-256. Aes.Create also supplies a fresh
        // random IV for each instance.
        aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(m_sFileDataEncryptionKeyUpVerion));
        return aes;
    }

    private byte[] EncryptFile(byte[] data)
    {
        using (Aes aes = FileCipher())
        {
            byte[] body = aes.EncryptCbc(data, aes.IV);
            // The output layout is the 16-byte IV followed by the ciphertext, which is what
            // DecryptFile splits apart.
            byte[] file = new byte[aes.IV.Length + body.Length];
            aes.IV.CopyTo(file, 0);
            body.CopyTo(file, aes.IV.Length);
            return file;
        }
    }

    /// <summary>Throws on bytes that are not a save (too short, wrong key, bad padding).</summary>
    private byte[] DecryptFile(byte[] data)
    {
        // An AES IV is always 16 bytes: the first 16 are taken as the IV and the rest as
        // ciphertext.
        using (Aes aes = FileCipher())
            return aes.DecryptCbc(data.AsSpan(16), data.AsSpan(0, 16));
    }

    /// <summary>The game's files live in the device's persistent data folder.</summary>
    public void InternalStoragePathLoad()
    {
        // This is Unity's per-app writable folder, which persists between runs.
        DataPath = Application.persistentDataPath;
        SaveDataBackupPath = Path.Combine(DataPath, "SaveDataBackup.dat");
        // One backup a minute at GameMain's 10-second save.
        SaveBackupDataCount = 5;
    }
}
