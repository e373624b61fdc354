/*
 * Restores the player's saved progress and loads the game's fixed data tables from binary assets.
 * ReadDataFile takes bytes from the server, from a Base64 string in PlayerPrefs or from a backup
 * file, passes them through DecryptFile, and reads a fixed sequence of fields with a BinaryReader
 * into DataManager's fields. ReadGoogleSaveDataFile reads nearly the same layout from cloud bytes,
 * skipping or treating a few fields differently. Both loaders expect the in-memory tables
 * (stories, skills, items, monsters, fairies and others) to exist already, because saved records
 * beyond a table's length are read and dropped. The Read*Data methods build those tables from
 * Resources assets under Data/, each a row count followed by records, and each call adds rows
 * without clearing its list first.
 */
using UnityEngine;
using System.IO;
using System;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using DefineEnum;
using DefineStruct;
using GUIAnimatorFREE;
using System.Text;

public partial class DataManager : MonoBehaviour
{
    /// <summary>
    /// 파일을 읽는 함수
    /// </summary>
    /// <param name="ServerDataFlag"></param>
    /// <param name="data"></param> 서버에서 받아온 데이터 (서버에서 데이터를 받아온 경우)
    public void ReadDataFile(bool ServerDataFlag = false, byte[] data = null)
    {
        // Everything from fetching the source bytes to the last field sits in one try block. A
        // malformed Base64 string, a missing backup file, an exception from DecryptFile or a
        // stream that ends early therefore all land in the catch below instead of reaching the
        // caller.
        try
        {
            FileStream LoadFile = null;

            // Exactly one of the three sources below assigns this buffer, and every path assigns
            // it before the MemoryStream is built.
            byte[] DataBytes;

            // The true argument makes GetEncoding emit a byte-order mark, but decoding below is
            // unaffected by it.
            System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding(true);

            // 파일 읽기 - 서버 데이터인지 랩톱 데이터인지 검사
            if (ServerDataFlag == true)
            {
                // Server bytes are used as given and go through the same decryption as local data.
                DataBytes = data;
            }
            else
            {
              
                // Without server data, the source is the Base64 string under the "SaveData" key,
                // unless the backup flag asks for the backup file.
                if (m_bBackupFileLoadFlag == false)
                {
                    // Convert.FromBase64String throws FormatException on text that is not valid
                    // Base64. That goes to the catch before any save field has been assigned, so
                    // all of them keep their previous values.
                    DataBytes = Convert.FromBase64String(PlayerPrefs.GetString("SaveData"));
                }
                else
                {
                    // Reads the whole backup into memory. A missing file throws and lands in the
                    // catch below.
                    LoadFile = File.Open(SaveDataBackupPath, FileMode.Open);
                    // The buffer is sized to the whole file so that one Read call can fill it and
                    // the parse below can work from memory.
                    DataBytes = new byte[LoadFile.Length];
                    LoadFile.Read(DataBytes, 0, DataBytes.Length);
                    // The handle is released before parsing starts, so a failure while reading
                    // fields does not keep the backup file open.
                    LoadFile.Close();
                }
            }
            
            // The whole layout below must match the writer field for field and in the same order.
            // Every value is read in sequence with no tags, so one missing or extra read shifts
            // every later field.
            using (MemoryStream ms = new MemoryStream(DecryptFile(DataBytes)))
            {
                // BinaryReader reads little-endian values with no padding: four bytes per Int32,
                // eight per Int64 and one per Boolean. The writer must use the same width for
                // every field.
                using (BinaryReader reader = new BinaryReader(ms))
                {
                    // Read only to advance the stream. Nothing below branches on it, so a newer
                    // layout cannot be told apart from an older one here.
                    int DataVersion = reader.ReadInt32();
                    m_bFirstPlayFlag = reader.ReadBoolean();
                    // Gold here and accumulated gold below are 64-bit, while the other counters
                    // are 32-bit. Reading either one with a different width shifts every later
                    // field.
                    m_nGold = reader.ReadInt64();
                    m_nMagicStone = reader.ReadInt32();
                    m_nAccMagicStone = reader.ReadInt32();
                    m_nBuyAccMagicStone = reader.ReadInt32();
                    m_nNowWave = reader.ReadInt32();
                    m_nAccGold = reader.ReadInt64();
                    m_nDeathAfterLiveCount = reader.ReadInt32();
                    m_nTouchHealCount = reader.ReadInt32();
                    m_nDeathCount = reader.ReadInt32();
                    m_nSkillUseCount = reader.ReadInt32();
                    m_nCharacterUpgradeCount = reader.ReadInt32();
                    m_nSkillUpgradeCount = reader.ReadInt32();
                    m_nMonsterKillCount = reader.ReadInt32();
                    m_nGetItemCount = reader.ReadInt32();
                    m_nTreasureBoxGetCount = reader.ReadInt32();
                    m_nEquipmentUpgradeCount = reader.ReadInt32();
                    m_nWatchAdCount = reader.ReadInt32();
                    m_nMonsterKillScore = reader.ReadInt32();
                    m_nLastPlayWave = reader.ReadInt32();
                    // Derived, not stored, and computed before the hero levels are read. Example:
                    // wave 1 and wave 1000 both give 1, wave 1001 gives 2, and wave 0 gives 0.
                    m_nTotalLevel = Mathf.CeilToInt((float)m_nNowWave / 1000);
                    m_nHeroAttLevel = reader.ReadInt32();
                    m_nHeroSwordLevel = reader.ReadInt32();
                    m_nHeroHpLevel = reader.ReadInt32();
                    m_nHeroDefLevel = reader.ReadInt32();
                    m_nHeroCriticalLevel = reader.ReadInt32();
                    m_nHeroRecoveryLevel = reader.ReadInt32();
                    TotalPlayTime = reader.ReadInt32();
                    m_bBGMFlag = reader.ReadBoolean();
                    m_bSoundFlag = reader.ReadBoolean();
                    m_bPushNotificationFlag = reader.ReadBoolean();
                    // This is the last fixed-width scalar. Counting the version, the header is 124
                    // bytes: 4 + 1 + 8 + 16 + 8 + 52 + 24 + 4 + 3 + 4. The equipment count
                    // therefore always starts at byte offset 124 of the decrypted data.
                    m_nFreeRevivalCount = reader.ReadInt32();

                    // Each counted block is preceded by the count the writer used, so data saved
                    // by a build with more or fewer entries can still be consumed.
                    int equipCount = reader.ReadInt32();
                    // A stored count of zero, or a negative one, runs no iterations and leaves the
                    // equipment storage exactly as it was before the load.
                    for (int i = 0; i < equipCount; ++i)
                    {
                        // Entry i is keyed by the equipment type whose numeric value is i, so the
                        // enum order must stay in step with the saved order.
                        m_vEquipStorage[(EquipmentType)i] = reader.ReadInt32();
                    }

                    // The completed-achievement total is taken as stored. It is not recounted from
                    // the completion flags in the records that follow.
                    m_nAchievementCompleteCount = reader.ReadInt32();

                    // Each achievement record is 25 bytes: two Int32 values, two Int64 values and
                    // one Boolean. Example: a count of 4 spans 100 bytes after this count.
                    int achievementCount = reader.ReadInt32();
                    for (int i = 0; i < achievementCount; ++i)
                    {
                        // All five values are read into locals before any lookup, so the record is
                        // fully consumed whether or not a matching entry is found.
                        int Index = reader.ReadInt32();
                        int Order = reader.ReadInt32();
                        long RewardConditionCount = reader.ReadInt64();
                        long RewardConditionCountMax = reader.ReadInt64();
                        bool bCompleteFlag = reader.ReadBoolean();

                        // Saved achievements are matched by their stored index, not by their
                        // position. A record whose index matches no entry is read and dropped,
                        // which keeps the stream aligned.
                        for (int nCheck = 0; nCheck < m_vAchievementData.Count; ++nCheck)
                        {
                            // This test depends on Index and the table size, not on nCheck.
                            // Example: with 30 entries, a record with Index 12 is compared against
                            // every entry's nIndex, while a record with Index 30 or more is never
                            // applied.
                            if (m_vAchievementData.Count > Index)
                            {
                                // Entries are looked up by the loop counter cast to
                                // AchievementConditionType, so the table's keys are taken to be
                                // the values 0 up to Count minus 1. Null entries are passed over.
                                // If several entries share the stored index, each of them receives
                                // the same values.
                                if (m_vAchievementData[(AchievementConditionType)nCheck] != null &&
                                    m_vAchievementData[(AchievementConditionType)nCheck].nIndex == Index)
                                {
                                    m_vAchievementData[(AchievementConditionType)nCheck].nOrder = Order;
                                    m_vAchievementData[(AchievementConditionType)nCheck].nRewardConditionCount = RewardConditionCount;
                                    m_vAchievementData[(AchievementConditionType)nCheck].nRewardConditionCountMax = RewardConditionCountMax;
                                    m_vAchievementData[(AchievementConditionType)nCheck].bCompleteFlag = bCompleteFlag;
                                }
                            }
                        }
                    }

                    // Resets the story table before the saved values are applied, so entries
                    // absent from the file keep their defaults.
                    Storyinitialize();

                    // Story records are 10 bytes each: two Int32 values and two Booleans. A stored
                    // count smaller than the table leaves the remaining entries at the defaults
                    // Storyinitialize has just set.
                    int storyCount = reader.ReadInt32();
                    for (int i = 0; i < storyCount; ++i)
                    {
                        // Every skipped branch must read exactly the same types as the branch that
                        // stores them. Otherwise the fields that follow are misread.
                        if (m_vStoryData.Count <= i) // 파일에 기록된 스토리가 현재 패치된 앱보다 많을 경우
                        {
                            reader.ReadInt32();
                            reader.ReadInt32();
                            reader.ReadBoolean();
                            reader.ReadBoolean();
                        }
                        else  // 아닐경우 그대로 읽어들인다
                        {
                            // Stories are matched by position, and the stored index overwrites the
                            // entry's own nIndex instead of being checked against it.
                            m_vStoryData[i].nIndex = reader.ReadInt32();
                            m_vStoryData[i].nWantedNowCount = reader.ReadInt32();
                            m_vStoryData[i].bCompleteFlag = reader.ReadBoolean();
                            m_vStoryData[i].bStoryScenePlayFlag = reader.ReadBoolean();
                        }
                    }

                    // The monster block holds one Int32 per monster, matched by position. If the
                    // table is still empty at this point, every saved count is read and dropped.
                    // ReadMonsterData adds one zero-valued key per monster row, which is what
                    // gives this loop slots to fill.
                    int monsterDeathCountDataCount = reader.ReadInt32();
                    for (int i = 0; i < monsterDeathCountDataCount; ++i)
                    {
                        if (m_vMonsterDeathCountData.Count <= i)
                        {
                            reader.ReadInt32();
                        }
                        else
                        {
                            // The saved value replaces the counter; it is not added to the zero
                            // placed there when the table was built.
                            m_vMonsterDeathCountData[i] = reader.ReadInt32();
                        }
                    }

                    // Each skill record is five bytes: an Int32 level followed by a Boolean unlock
                    // flag.
                    int heroSkillDataCount = reader.ReadInt32();
                    for (int i = 0; i < heroSkillDataCount; ++i)
                    {
                        if (m_vHeroSkillData.Count <= i)
                        {
                            reader.ReadInt32();
                            reader.ReadBoolean();
                        }
                        else
                        {
                            m_vHeroSkillData[i].nSkillLevel = reader.ReadInt32();
                            m_vHeroSkillData[i].bSkillUnlockStateFlag = reader.ReadBoolean();
                        }
                    }

                    // Each item record is a single Int32 holding the owned count.
                    int itemCount = reader.ReadInt32();
                    for (int i = 0; i < itemCount; ++i)
                    {
                        if (m_vHeroItemData.Count <= i)
                        {
                            reader.ReadInt32();
                        }
                        else
                        {
                            m_vHeroItemData[i].nItemCount = reader.ReadInt32();
                        }
                    }

                    // Store buff records are five bytes each: a duration as an Int32 in
                    // thousandths, then a Boolean use flag.
                    int storeBuffDataCount = reader.ReadInt32();
                    for (int i = 0; i < storeBuffDataCount; ++i)
                    {
                        // HasIndex guards every block whose table may be shorter than the saved
                        // count. Surplus records are read into nothing so the position stays
                        // correct.
                        if (HasIndex(m_vStoreBuffData, i))
                        {
                            // Stored as an integer in thousandths. Example: 2500 becomes 2.5.
                            m_vStoreBuffData[i].fTime = (float)reader.ReadInt32() * 0.001f;
                            m_vStoreBuffData[i].bUseFlag = reader.ReadBoolean();
                        }
                        else
                        {
                            reader.ReadInt32();
                            reader.ReadBoolean();
                        }
                    }

                    // Purchase states are cast from Int32 without a range check. Any stored number
                    // becomes a FairyState value, even one that no named member carries.
                    int attFairyCount = reader.ReadInt32();
                    for (int i = 0; i < attFairyCount; ++i)
                    {
                        if (HasIndex(vAttackerFairyInfo, i))
                            vAttackerFairyInfo[i].ePurchaseState = (FairyState)reader.ReadInt32();
                        else
                            reader.ReadInt32();
                    }
                    // Healer fairies have their own count after the attacker block, so the two
                    // lists may be saved with different lengths.
                    int healFairyCount = reader.ReadInt32();
                    for (int i = 0; i < healFairyCount; ++i)
                    {
                        if (HasIndex(vHealerFairyInfo, i))
                            vHealerFairyInfo[i].ePurchaseState = (FairyState)reader.ReadInt32();
                        else
                            reader.ReadInt32();
                    }

                    // Unlike the HasIndex blocks, this one also passes over null entries, while
                    // still consuming their Boolean so alignment holds.
                    int playRewardCount = reader.ReadInt32();
                    for (int i = 0; i < playRewardCount; ++i)
                    {
                        if (i < m_vPlayRewardData.Count && m_vPlayRewardData[i] != null)
                            m_vPlayRewardData[i].bRewardCompleteFlag = reader.ReadBoolean();
                        else
                            reader.ReadBoolean();
                    }

                    // This single Int32 sits between the play reward flags and the review popup
                    // fields and belongs to no counted block.
                    PlayRewardTime = reader.ReadInt32();

                    nReviewPopupActiveCount = reader.ReadInt32();
                    bReviewPopupCompleteFlag = reader.ReadBoolean();

                    // This store buff block is separate from the earlier one. A record is applied
                    // only when both parallel tables have slot i, so the shorter of the two
                    // decides how many records are kept.
                    int storeBuffCount = reader.ReadInt32();
                    for (int i = 0; i < storeBuffCount; ++i)
                    {
                        if (HasIndex(m_vStoreBuffAddData, i) && HasIndex(m_vStoreBuffActiveFlag, i))
                        {
                            m_vStoreBuffAddData[i] = reader.ReadInt32();
                            m_vStoreBuffActiveFlag[i] = reader.ReadBoolean();
                        }
                        else
                        {
                            reader.ReadInt32();
                            reader.ReadBoolean();
                        }
                    }

                    // Always exactly ten entries with no count before them. The writer must emit
                    // ten, and the table must hold at least ten.
                    for (int i = 0; i < 10; ++i)
                    {
                        // Each entry is eight bytes, a use state cast from Int32 and a wait time,
                        // so this block always spans 80 bytes.
                        vSkillUsedInfo[i].eNowUsedState = (SkillUseDataSaveState)reader.ReadInt32();
                        vSkillUsedInfo[i].nWaitTime = reader.ReadInt32();
                    }


                    // The number of flags read depends on the current array length, not on a
                    // stored count. Changing that length changes how every later field lines up.
                    for (int i = 0; i < m_bTutorialProgress.Length; ++i)
                    {
                        // Each flag is one byte. Example: lengthening the array by one makes this
                        // loop swallow the first byte of hudleRewardCount, which then decodes as a
                        // different number.
                        m_bTutorialProgress[i] = reader.ReadBoolean();
                    }

                    // Hurdle reward flags take one byte each and are matched by position. Entries
                    // beyond the stored count keep their current values.
                    int hudleRewardCount = reader.ReadInt32();
                    for (int i = 0; i < hudleRewardCount; ++i)
                    {
                        if (HasIndex(vHudleRewardData, i))
                            vHudleRewardData[i].bCompleteFlag = reader.ReadBoolean();
                        else
                            reader.ReadBoolean();
                    }

                    int packageProductCount = reader.ReadInt32();
                    for (int i = 0; i < packageProductCount; ++i)
                    {
                        if (HasIndex(vPackageProductData, i))
                            vPackageProductData[i].bPackageBuyFlag = reader.ReadBoolean();
                        else
                            reader.ReadBoolean();
                    }

                    // vGPAchievementInfo completion flags follow the same one-byte, by-position
                    // rule as the package and hurdle blocks before them.
                    int gpAchievementCount = reader.ReadInt32();
                    for (int i = 0; i < gpAchievementCount; ++i)
                    {
                        if (HasIndex(vGPAchievementInfo, i))
                            vGPAchievementInfo[i].bCompleteFlag = reader.ReadBoolean();
                        else
                            reader.ReadBoolean();
                    }

                    // Each entry is a DateTime stored as its Ticks value in an Int64. new
                    // DateTime(long) throws ArgumentOutOfRangeException for a value outside the
                    // valid tick range, and that ends the load in the catch.
                    int RewardedAdViewListCount = reader.ReadInt32();
                    for (int i = 0; i < RewardedAdViewListCount; ++i)
                    {
                        if (HasIndex(AdLimitTimeDate, i))
                            AdLimitTimeDate[i] = new DateTime(reader.ReadInt64());
                        else
                            reader.ReadInt64();
                    }

                    // The local load takes the stored paid flag as is. The cloud loader instead
                    // forces it to true and discards the stored byte.
                    m_bPaidVersionFlag = reader.ReadBoolean();

                    // Each rune record is eight bytes, level then value. The stored count assumes
                    // an entry exists for every rune type value from 0 up to the count minus 1.
                    int nRuneInfoListCount = reader.ReadInt32();
                    for (int i = 0; i < nRuneInfoListCount; ++i)
                    {
                        // Keyed by rune type value i, the same way as the equipment block.
                        m_vRuneInfoList[(RuneType)i].nRuneLevel = reader.ReadInt32();
                        m_vRuneInfoList[(RuneType)i].nRuneValue = reader.ReadInt32();
                    }

                    // The ID is stored as a byte length followed by UTF-8 bytes. A length of zero
                    // or less leaves the current ID unchanged.
                    int nStrLength = reader.ReadInt32();
                    if (nStrLength > 0)
                    {
                        // BinaryReader.ReadBytes returns a shorter array instead of throwing when
                        // the stream runs out. A truncated ID still decodes, and the next
                        // ReadInt32 is what throws.
                        string strUUID = encoding.GetString(reader.ReadBytes(nStrLength));
                        // A different ID in the save replaces the local one and is written to
                        // PlayerPrefs at once, so it survives a restart.
                        if (strUUID.Equals(UniqueID) == false)
                        {
                            UniqueID = strUUID;
                            // PlayerPrefs.Save writes the change to disk immediately instead of
                            // waiting for the application to quit.
                            PlayerPrefs.DeleteKey("UUID");
                            PlayerPrefs.SetString("UUID", UniqueID);
                            PlayerPrefs.Save();
                        }
                    }

                    // The current mission index and its progress value are two plain Int32 fields
                    // with no count before them.
                    nNowMissionIndex = reader.ReadInt32();
                    nNowMissionCompleteValue = reader.ReadInt32();
                    // The server time follows only when this flag is true. Reading it
                    // unconditionally would shift everything after it by eight bytes.
                    bool bServerRealTimeFlag = reader.ReadBoolean();
                    if (bServerRealTimeFlag == true)
                    {
                        // The eight bytes are DateTime ticks, restored the same way as the ad
                        // limit times.
                        ServerRealTime = new DateTime(reader.ReadInt64());
                        // The comeback reward is enabled only when a server time was saved and the
                        // NTP client reports it has loaded.
                        ComebackRewardFlag = HDModel.NTPClient.IsLoaded();
                    }
                    else
                        ComebackRewardFlag = false;

                    // Opening the first level of a fairy's skill depends on its purchase state,
                    // which is why this runs after the fairy states are read. Attacker indices 1
                    // to 3 map to level slots 3 to 5.
                    for (int index = 1; index < 4; index++)
                    {
                        // Example: attacker index 2 in state UnlockWithSkill or Use sets
                        // vFairyLevelInfo[4] to level 1. Any other state leaves slot 4 as it was.
                        // Index 0 of either list is never visited by these loops.
                        if((index < vAttackerFairyInfo.Count && vAttackerFairyInfo[index].ePurchaseState == FairyState.UnlockWithSkill) || 
                            vAttackerFairyInfo[index].ePurchaseState == FairyState.Use)
                        {
                            vFairyLevelInfo[index + 2].nFairyNowLevel = 1;
                        }
                    }
                    // Healer indices 1 to 3 map to level slots 0 to 2.
                    for (int index = 1; index < 4; index++)
                    {
                        // Example: healer index 3 in either unlocking state sets
                        // vFairyLevelInfo[2] to level 1, while healer index 1 maps to slot 0.
                        if ((index < vHealerFairyInfo.Count && vHealerFairyInfo[index].ePurchaseState == FairyState.UnlockWithSkill) ||
                              vHealerFairyInfo[index].ePurchaseState == FairyState.Use)
                        {
                            vFairyLevelInfo[index - 1].nFairyNowLevel = 1;
                        }
                    }

                    // Each record is a fairy type and a skill type followed by a level. The level
                    // is read only inside the matching branch, so if the table held two matching
                    // rows, the second would consume a field that belongs to the next record.
                    int fairyLevelInfoCount = reader.ReadInt32();
                    for (int i = 0; i < fairyLevelInfoCount; ++i)
                    {
                        // Each record is twelve bytes: fairy type, skill type and level, all
                        // Int32. The first two are always read before any lookup.
                        FairyType nFairyType = (FairyType)reader.ReadInt32();
                        int nFairySkillType = reader.ReadInt32();
                        bool bExist = false;
                        for (int check = 0; check < vFairyLevelInfo.Count; check++)
                        {
                            if (nFairyType == vFairyLevelInfo[check].nFiaryType && nFairySkillType == vFairyLevelInfo[check].nFiarySkillType)
                            {
                                bExist = true;
                                int nCheck = reader.ReadInt32();
                                // The saved level can only raise the level set above, never lower
                                // it.
                                if (nCheck > vFairyLevelInfo[check].nFairyNowLevel)
                                {
                                    vFairyLevelInfo[check].nFairyNowLevel = nCheck;
                                }
                            }
                        }

                        // When no row matches, the level is still consumed to keep the stream
                        // aligned.
                        if (!bExist)
                        {
                            reader.ReadInt32();
                        }
                    }

                    // The boss ticket count and the ticket creation time are two Int32 values
                    // outside any counted block.
                    BossTicket = reader.ReadInt32();
                    CreateTicketTime = reader.ReadInt32();

                    // Each world boss record is thirteen bytes: an Int64 best score, an Int32 best
                    // step and a Boolean clear flag.
                    int worldBossStageDataCount = reader.ReadInt32();
                    for (int i = 0; i < worldBossStageDataCount; ++i)
                    {
                        if (vWorldBossStageData.Count > i)
                        {
                            vWorldBossStageData[i].nBestScore = reader.ReadInt64();
                            vWorldBossStageData[i].nBestStep = reader.ReadInt32();
                            vWorldBossStageData[i].bStageClearFlag = reader.ReadBoolean();
                        }
                        else
                        {
                            reader.ReadInt64();
                            reader.ReadInt32();
                            reader.ReadBoolean();
                        }
                    }

                    // Read only to keep alignment. In this path the value is not applied.
                    bool bPurchaseCheck = reader.ReadBoolean();
                    
                    // Special skill item flags are one byte each. The stored count alone decides
                    // how many enum keys are assigned.
                    int nSpecialSkillItemListCount = reader.ReadInt32();
                    for (int i = 0; i < nSpecialSkillItemListCount; ++i)
                    {
                        // Keyed by special skill item type value i, with no bounds check.
                        m_vSpecialSkillItemList[(SpecialSkillItemType)i] = reader.ReadBoolean();
                    }

                    // Set before the backup flag is cleared. Code that waits on this flag sees the
                    // load as finished.
                    LoadDataFileCompleteFlag = true;

                    // The backup path is used for one load only, and the next call reads
                    // PlayerPrefs again.
                    if (m_bBackupFileLoadFlag == true)
                    {
                        m_bBackupFileLoadFlag = false;
                    }
                }
            }
        }
        catch (Exception Error)
        {
            // Set on failure too, so waiting code still moves on. Fields assigned before the
            // exception keep their new values, and later fields keep their old values.
            LoadDataFileCompleteFlag = true;
            // Only the exception message is logged. The stack trace and the point in the layout
            // where reading stopped are not recorded.
            Debug.Log("telviNo " + Error.Message + " : Create file was fail");
        }
    }

    /// <summary>
    /// 구글 클라우드 세이브시 파일을 읽는 함수 
    /// </summary>
    /// <param name="type"></param> 데이터 타입
    /// <param name="DataBytes"></param> 읽어들일 바이트 데이터
    public void ReadGoogleSaveDataFile(GoogleCloudDataType type, byte[] DataBytes)
    {
        // This encoding is used only to decode the unique ID string near the end of the cloud
        // layout.
        System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding(true);

        // No backup or PlayerPrefs source is involved here. The given bytes go straight to
        // DecryptFile, and any exception from it or from the reader ends in the catch.
        try
        {
            using (MemoryStream ms = new MemoryStream(DecryptFile(DataBytes)))
            {
                using (BinaryReader reader = new BinaryReader(ms))
                {
                    // A cloud save always marks the paid version, and the stored paid flag read
                    // further down is discarded.
                    m_bPaidVersionFlag = true; 
                    // The version is read and ignored, the same as in ReadDataFile.
                    int DataVersion = reader.ReadInt32();
                    m_bFirstPlayFlag = reader.ReadBoolean();
                    m_nGold = reader.ReadInt64();
                    // The value read here is skipped, and the current one is kept.
                    reader.ReadInt32();
                    // Accumulated stones are applied even though the current stone count read just
                    // before them was discarded.
                    m_nAccMagicStone = reader.ReadInt32();
                    // In this layout there is no purchased-stone count between the accumulated
                    // stones and the wave, unlike the local save.
                    m_nNowWave = reader.ReadInt32();
                    m_nAccGold = reader.ReadInt64();
                    m_nDeathAfterLiveCount = reader.ReadInt32();
                    m_nTouchHealCount = reader.ReadInt32();
                    m_nDeathCount = reader.ReadInt32();
                    m_nSkillUseCount = reader.ReadInt32();
                    m_nCharacterUpgradeCount = reader.ReadInt32();
                    m_nSkillUpgradeCount = reader.ReadInt32();
                    m_nMonsterKillCount = reader.ReadInt32();
                    m_nGetItemCount = reader.ReadInt32();
                    m_nTreasureBoxGetCount = reader.ReadInt32();
                    m_nEquipmentUpgradeCount = reader.ReadInt32();
                    m_nWatchAdCount = reader.ReadInt32();
                    m_nMonsterKillScore = reader.ReadInt32();
                    m_nLastPlayWave = reader.ReadInt32();
                    // Same derivation as the local load. Example: wave 2500 gives ceil(2.5) = 3,
                    // and wave 3000 gives 3.
                    m_nTotalLevel = Mathf.CeilToInt((float)m_nNowWave / 1000f);
                    m_nHeroAttLevel = reader.ReadInt32();
                    m_nHeroSwordLevel = reader.ReadInt32();
                    m_nHeroHpLevel = reader.ReadInt32();
                    m_nHeroDefLevel = reader.ReadInt32();
                    m_nHeroCriticalLevel = reader.ReadInt32();
                    m_nHeroRecoveryLevel = reader.ReadInt32();
                    TotalPlayTime = reader.ReadInt32();
                    m_bBGMFlag = reader.ReadBoolean();
                    m_bSoundFlag = reader.ReadBoolean();
                    m_bPushNotificationFlag = reader.ReadBoolean();
                    // The cloud header ends here at 120 bytes, four fewer than the local one,
                    // because the purchased-stone Int32 is absent. Feeding local save bytes to
                    // this method would therefore misalign every block after it.
                    m_nFreeRevivalCount = reader.ReadInt32();

                    // From here through the achievement, story, monster, skill, item and store
                    // buff blocks, the record sizes and matching rules are the same as in
                    // ReadDataFile.
                    int equipCount = reader.ReadInt32();
                    for (int i = 0; i < equipCount; ++i)
                    {
                        m_vEquipStorage[(EquipmentType)i] = reader.ReadInt32();
                    }

                    m_nAchievementCompleteCount = reader.ReadInt32();

                    int achievementCount = reader.ReadInt32();
                    for (int i = 0; i < achievementCount; ++i)
                    {
                        int Index = reader.ReadInt32();
                        int Order = reader.ReadInt32();
                        long RewardConditionCount = reader.ReadInt64();
                        long RewardConditionCountMax = reader.ReadInt64();
                        bool bCompleteFlag = reader.ReadBoolean();


                        for (int nCheck = 0; nCheck < m_vAchievementData.Count; ++nCheck)
                        {
                            // A record is applied only when its Index is below the table's Count
                            // and some entry carries that nIndex, the same as in the local load.
                            if (m_vAchievementData.Count > Index)
                            {
                                if (m_vAchievementData[(AchievementConditionType)nCheck] != null &&
                                    m_vAchievementData[(AchievementConditionType)nCheck].nIndex == Index)
                                {
                                    m_vAchievementData[(AchievementConditionType)nCheck].nOrder = Order;
                                    m_vAchievementData[(AchievementConditionType)nCheck].nRewardConditionCount = RewardConditionCount;
                                    m_vAchievementData[(AchievementConditionType)nCheck].nRewardConditionCountMax = RewardConditionCountMax;
                                    m_vAchievementData[(AchievementConditionType)nCheck].bCompleteFlag = bCompleteFlag;
                                }
                            }
                        }
                    }

                    // Stories are reset before the cloud values are applied. Stories absent from
                    // the cloud data therefore return to their defaults instead of keeping local
                    // progress.
                    Storyinitialize();

                    int storyCount = reader.ReadInt32();
                    for (int i = 0; i < storyCount; ++i)
                    {
                        if (m_vStoryData.Count <= i) // 파일에 기록된 스토리가 현재 패치된 앱보다 많을 경우
                        {
                            reader.ReadInt32();
                            reader.ReadInt32();
                            reader.ReadBoolean();
                            reader.ReadBoolean();
                        }
                        else  // 아닐경우 그대로 읽어들인다
                        {
                            m_vStoryData[i].nIndex = reader.ReadInt32();
                            m_vStoryData[i].nWantedNowCount = reader.ReadInt32();
                            m_vStoryData[i].bCompleteFlag = reader.ReadBoolean();
                            m_vStoryData[i].bStoryScenePlayFlag = reader.ReadBoolean();
                        }
                    }

                    int monsterDeathCountDataCount = reader.ReadInt32();
                    for (int i = 0; i < monsterDeathCountDataCount; ++i)
                    {
                        if (m_vMonsterDeathCountData.Count <= i)
                        {
                            reader.ReadInt32();
                        }
                        else
                        {
                            m_vMonsterDeathCountData[i] = reader.ReadInt32();
                        }
                    }

                    int heroSkillDataCount = reader.ReadInt32();
                    for (int i = 0; i < heroSkillDataCount; ++i)
                    {
                        if (m_vHeroSkillData.Count <= i)
                        {
                            reader.ReadInt32();
                            reader.ReadBoolean();
                        }
                        else
                        {
                            m_vHeroSkillData[i].nSkillLevel = reader.ReadInt32();
                            m_vHeroSkillData[i].bSkillUnlockStateFlag = reader.ReadBoolean();
                        }
                    }

                    int itemCount = reader.ReadInt32();
                    for (int i = 0; i < itemCount; ++i)
                    {
                        if (m_vHeroItemData.Count <= i)
                        {
                            reader.ReadInt32();
                        }
                        else
                        {
                            m_vHeroItemData[i].nItemCount = reader.ReadInt32();
                        }
                    }

                    int storeBuffDataCount = reader.ReadInt32();
                    for (int i = 0; i < storeBuffDataCount; ++i)
                    {
                        if (HasIndex(m_vStoreBuffData, i))
                        {
                            m_vStoreBuffData[i].fTime = (float)reader.ReadInt32() * 0.001f;
                            m_vStoreBuffData[i].bUseFlag = reader.ReadBoolean();
                        }
                        else
                        {
                            reader.ReadInt32();
                            reader.ReadBoolean();
                        }
                    }

                    // Fairy purchase states are restored exactly as in the local load. The level
                    // pass further down depends on them being set first.
                    int attFairyCount = reader.ReadInt32();
                    for (int i = 0; i < attFairyCount; ++i)
                    {
                        if (HasIndex(vAttackerFairyInfo, i))
                            vAttackerFairyInfo[i].ePurchaseState = (FairyState)reader.ReadInt32();
                        else
                            reader.ReadInt32();
                    }
                    int healFairyCount = reader.ReadInt32();
                    for (int i = 0; i < healFairyCount; ++i)
                    {
                        if (HasIndex(vHealerFairyInfo, i))
                            vHealerFairyInfo[i].ePurchaseState = (FairyState)reader.ReadInt32();
                        else
                            reader.ReadInt32();
                    }

                    int playRewardCount = reader.ReadInt32();
                    for (int i = 0; i < playRewardCount; ++i)
                    {
                        if (i < m_vPlayRewardData.Count && m_vPlayRewardData[i] != null)
                            m_vPlayRewardData[i].bRewardCompleteFlag = reader.ReadBoolean();
                        else
                            reader.ReadBoolean();
                    }

                    PlayRewardTime = reader.ReadInt32();

                    nReviewPopupActiveCount = reader.ReadInt32();
                    bReviewPopupCompleteFlag = reader.ReadBoolean();

                    int storeBuffCount = reader.ReadInt32();
                    for (int i = 0; i < storeBuffCount; ++i)
                    {
                        if (HasIndex(m_vStoreBuffAddData, i) && HasIndex(m_vStoreBuffActiveFlag, i))
                        {
                            m_vStoreBuffAddData[i] = reader.ReadInt32();
                            m_vStoreBuffActiveFlag[i] = reader.ReadBoolean();
                        }
                        else
                        {
                            reader.ReadInt32();
                            reader.ReadBoolean();
                        }
                    }

                    // The ten fixed skill-use entries and the tutorial flags sized by the current
                    // array are read as in the local load, so a change to either size affects both
                    // loaders.
                    for (int i = 0; i < 10; ++i)
                    {
                        vSkillUsedInfo[i].eNowUsedState = (SkillUseDataSaveState)reader.ReadInt32();
                        vSkillUsedInfo[i].nWaitTime = reader.ReadInt32();
                    }


                    for (int i = 0; i < m_bTutorialProgress.Length; ++i)
                    {
                        m_bTutorialProgress[i] = reader.ReadBoolean();
                    }

                    int hudleRewardCount = reader.ReadInt32();
                    for (int i = 0; i < hudleRewardCount; ++i)
                    {
                        if (HasIndex(vHudleRewardData, i))
                            vHudleRewardData[i].bCompleteFlag = reader.ReadBoolean();
                        else
                            reader.ReadBoolean();
                    }

                    int packageProductCount = reader.ReadInt32();
                    for (int i = 0; i < packageProductCount; ++i)
                    {
                        if (HasIndex(vPackageProductData, i))
                            vPackageProductData[i].bPackageBuyFlag = reader.ReadBoolean();
                        else
                            reader.ReadBoolean();
                    }

                    int gpAchievementCount = reader.ReadInt32();
                    for (int i = 0; i < gpAchievementCount; ++i)
                    {
                        if (HasIndex(vGPAchievementInfo, i))
                            vGPAchievementInfo[i].bCompleteFlag = reader.ReadBoolean();
                        else
                            reader.ReadBoolean();
                    }

                    // The count is still honoured, and that many Int64 values are skipped.
                    // Example: a count of 3 skips 24 bytes.
                    int RewardedAdViewListCount = reader.ReadInt32();
                    for (int i = 0; i < RewardedAdViewListCount; ++i)
                    {
                        // Ad limit times are read only for alignment, and the local values are
                        // kept.
                        long AdLimitTimeDate = reader.ReadInt64();
                    }

                    // This value is read into a local and dropped, because m_bPaidVersionFlag was
                    // already set to true at the start of this method.
                    bool PaidVersionFlag = reader.ReadBoolean();

                    int nRuneInfoListCount = reader.ReadInt32();
                    for (int i = 0; i < nRuneInfoListCount; ++i)
                    {
                        m_vRuneInfoList[(RuneType)i].nRuneLevel = reader.ReadInt32();
                        m_vRuneInfoList[(RuneType)i].nRuneValue = reader.ReadInt32();
                    }

                    // A differing ID from the cloud replaces the local one in PlayerPrefs, the
                    // same as in the local load.
                    int nStrLength = reader.ReadInt32();
                    if (nStrLength > 0)
                    {
                        string strUUID = encoding.GetString(reader.ReadBytes(nStrLength));
                        if (strUUID.Equals(UniqueID) == false)
                        {
                            UniqueID = strUUID;
                            PlayerPrefs.DeleteKey("UUID");
                            PlayerPrefs.SetString("UUID", UniqueID);
                            PlayerPrefs.Save();
                        }
                    }

                    nNowMissionIndex = reader.ReadInt32();
                    nNowMissionCompleteValue = reader.ReadInt32();

                    // In this path the comeback reward is always off, and the saved server time is
                    // skipped.
                    ComebackRewardFlag = false;
                    // The flag and, when it is set, the eight tick bytes are consumed so the fairy
                    // records that follow stay aligned. ServerRealTime keeps its current value.
                    bool bServerRealTimeFlag = reader.ReadBoolean();
                    if (bServerRealTimeFlag == true)
                    {
                        long ServerRealTimeLong = reader.ReadInt64();
                    }

                    // Fairy level slots are seeded from the purchase states with the same index
                    // mapping as in ReadDataFile, before the saved levels are applied.
                    for (int index = 1; index < 4; index++)
                    {
                        if ((index < vAttackerFairyInfo.Count && vAttackerFairyInfo[index].ePurchaseState == FairyState.UnlockWithSkill) ||
                              vAttackerFairyInfo[index].ePurchaseState == FairyState.Use)
                        {
                            vFairyLevelInfo[index + 2].nFairyNowLevel = 1;
                        }
                    }
                    for (int index = 1; index < 4; index++)
                    {
                        if ((index < vHealerFairyInfo.Count && vHealerFairyInfo[index].ePurchaseState == FairyState.UnlockWithSkill) ||
                            vHealerFairyInfo[index].ePurchaseState == FairyState.Use)
                        {
                            vFairyLevelInfo[index - 1].nFairyNowLevel = 1;
                        }
                    }

                    // Saved levels can only raise a level. A cloud save never lowers a fairy level
                    // that the purchase-state pass has just set.
                    int fairyLevelInfoCount = reader.ReadInt32();
                    for (int i = 0; i < fairyLevelInfoCount; ++i)
                    {
                        FairyType nFairyType = (FairyType)reader.ReadInt32();
                        int nFairySkillType = reader.ReadInt32();
                        bool bExist = false;
                        for (int check = 0; check < vFairyLevelInfo.Count; check++)
                        {
                            if (nFairyType == vFairyLevelInfo[check].nFiaryType && nFairySkillType == vFairyLevelInfo[check].nFiarySkillType)
                            {
                                bExist = true;
                                int nCheck = reader.ReadInt32();
                                if (nCheck > vFairyLevelInfo[check].nFairyNowLevel)
                                {
                                    vFairyLevelInfo[check].nFairyNowLevel = nCheck;
                                }
                            }
                        }

                        if (!bExist)
                        {
                            reader.ReadInt32();
                        }
                    }

                    // The ticket fields and the world boss records that follow use the same widths
                    // and matching as the local load.
                    BossTicket = reader.ReadInt32();
                    CreateTicketTime = reader.ReadInt32();

                    int worldBossStageDataCount = reader.ReadInt32();
                    for (int i = 0; i < worldBossStageDataCount; ++i)
                    {
                        if (vWorldBossStageData.Count > i)
                        {
                            vWorldBossStageData[i].nBestScore = reader.ReadInt64();
                            vWorldBossStageData[i].nBestStep = reader.ReadInt32();
                            vWorldBossStageData[i].bStageClearFlag = reader.ReadBoolean();
                        }
                        else
                        {
                            reader.ReadInt64();
                            reader.ReadInt32();
                            reader.ReadBoolean();
                        }
                    }

                    // Here the purchase flag is applied, unlike in the local save.
                    PurchaseFlag = reader.ReadBoolean();

                    // Special skill flags are the last block, so after a full read the stream
                    // should have no bytes left.
                    int nSpecialSkillItemListCount = reader.ReadInt32();
                    for (int i = 0; i < nSpecialSkillItemListCount; ++i)
                    {
                        m_vSpecialSkillItemList[(SpecialSkillItemType)i] = reader.ReadBoolean();
                    }

                    // Unlike ReadDataFile, a failure leaves this flag untouched.
                    LoadDataFileCompleteFlag = true;
                }
            }
        }
        catch (Exception Error)
        {
            // On failure, fields already assigned keep their cloud values and the rest keep their
            // old values. LoadDataFileCompleteFlag is not set on this path.
            Debug.Log("telviNo " + Error.Message + " : Cloud Load Failed");
        }
    }

    /// <summary>
    /// Returns false for a null collection and for any index outside 0 up to Count minus 1.
    /// </summary>
    private static bool HasIndex(System.Collections.ICollection list, int index)
    {
        // The null test short-circuits first, so Count is read only on a non-null collection.
        // Taking the non-generic ICollection lets arrays and lists of any element type share this
        // one check.
        return list != null && index >= 0 && index < list.Count;
    }

    /// <summary>
    /// 영웅 스테이터스 데이터 바이너리 파일 읽기
    /// </summary>
    public void ReadHeroData()
    {
        // Resources.Load returns null when no asset exists at the path, and the cast then yields
        // null. A missing asset therefore fails with NullReferenceException on .bytes below, and
        // no try block here catches it.
        TextAsset heroDataBin = (TextAsset)Resources.Load("Data/Hero");
        MemoryStream heroDataStream = new MemoryStream(heroDataBin.bytes);
        // The reader is closed only at the end. An exception partway through leaves vHeroStat
        // holding the rows added so far.
        BinaryReader heroDataReader = new BinaryReader(heroDataStream);

        // The asset starts with the row count. Each row then takes 48 bytes, twelve Int32 values.
        int heroDataCount = heroDataReader.ReadInt32();

        for (int i = 0; i < heroDataCount; ++i)
        {
            DefineStruct.HeroStat heroStat = new DefineStruct.HeroStat();

            heroStat.nIndex = heroDataReader.ReadInt32();
            heroStat.nLevel = heroDataReader.ReadInt32();
            heroStat.nAtt = heroDataReader.ReadInt32();
            heroStat.nSwordEnergyAtt = heroDataReader.ReadInt32();
            // Fractional stats are stored as integers in thousandths. Example: 1200 becomes 1.2.
            heroStat.fAttSpeed = (float)heroDataReader.ReadInt32() * 0.001f;
            heroStat.fCoolTime = (float)heroDataReader.ReadInt32() * 0.001f;
            heroStat.nHp = heroDataReader.ReadInt32();
            heroStat.nDef = heroDataReader.ReadInt32();
            // nCtPower is converted from thousandths to a float, while nCtPercent next to it is
            // kept as a whole Int32.
            heroStat.nCtPower = (float)heroDataReader.ReadInt32() * 0.001f;
            heroStat.nCtPercent = heroDataReader.ReadInt32();
            heroStat.nDex = heroDataReader.ReadInt32();
            heroStat.nHeal = heroDataReader.ReadInt32();

            // Rows are appended in file order without clearing the list first, so a second call
            // would add the whole table again.
            vHeroStat.Add(heroStat);
        }
        heroDataReader.Close();
    }
    /// <summary>
    /// 영웅정보 강화 수치 데이터 바이너리 파일 읽기
    /// </summary>
    public void ReadCharacterUpgradeData()
    {
        // This table has the same count-then-records shape as the hero table. Each row is seven
        // Int32 values, 28 bytes, with no scaled fields.
        TextAsset characterUpgradeDataBin = (TextAsset)Resources.Load("Data/Hero_Upgrade");
        MemoryStream characterUpgradeDataStream = new MemoryStream(characterUpgradeDataBin.bytes);
        BinaryReader characterUpgradeDataReader = new BinaryReader(characterUpgradeDataStream);

        int characterUpgradeDataCount = characterUpgradeDataReader.ReadInt32();

        for (int i = 0; i < characterUpgradeDataCount; ++i)
        {
            DefineStruct.CharacterUpgradeGold characterUpgradeGoldData = new DefineStruct.CharacterUpgradeGold();

            characterUpgradeGoldData.nIndex = characterUpgradeDataReader.ReadInt32();
            characterUpgradeGoldData.nAttValue = characterUpgradeDataReader.ReadInt32();
            characterUpgradeGoldData.nSwordValue = characterUpgradeDataReader.ReadInt32();
            characterUpgradeGoldData.nHpValue = characterUpgradeDataReader.ReadInt32();
            characterUpgradeGoldData.nDefValue = characterUpgradeDataReader.ReadInt32();
            characterUpgradeGoldData.nCtPowerValue = characterUpgradeDataReader.ReadInt32();
            characterUpgradeGoldData.nHealValue = characterUpgradeDataReader.ReadInt32();

            // Each upgrade row is appended in file order. Its nIndex comes from the asset and is
            // not checked against the row's position.
            vCharacterUpgradeData.Add(characterUpgradeGoldData);
        }
        characterUpgradeDataReader.Close();
    }
    /// <summary>
    /// 몬스터 스테이터스 바이너리 파일 읽기
    /// </summary>
    public void ReadMonsterData()
    {
        TextAsset monsterDataBin = (TextAsset)Resources.Load("Data/Monster");
        MemoryStream monsterDataStream = new MemoryStream(monsterDataBin.bytes);
        BinaryReader monsterDataReader = new BinaryReader(monsterDataStream);

        // Each row has a fixed numeric part, then seven length-prefixed strings, then three scaled
        // revision values. Rows vary in size and must be read strictly in this order.
        int monsterDataCount = monsterDataReader.ReadInt32();
        System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding(true);

        for (int i = 0; i < monsterDataCount; ++i)
        {
            DefineStruct.MonsterStat monsterStat = new DefineStruct.MonsterStat();

            monsterStat.nIndex = monsterDataReader.ReadInt32();
            // The type is cast from Int32 without checking that MonsterType has a member with that
            // value.
            monsterStat.eType = (MonsterType)monsterDataReader.ReadInt32();
            monsterStat.nAtt = monsterDataReader.ReadInt32();
            monsterStat.fAttSpeed = (float)monsterDataReader.ReadInt32() * 0.001f;
            monsterStat.fCoolTime = (float)monsterDataReader.ReadInt32() * 0.001f;
            monsterStat.nHp = monsterDataReader.ReadInt32();
            monsterStat.nDef = monsterDataReader.ReadInt32();
            monsterStat.nCtp = monsterDataReader.ReadInt32();
            monsterStat.nCt = monsterDataReader.ReadInt32();
            monsterStat.nDex = monsterDataReader.ReadInt32();
            // Movement and animation speed use the same thousandths scaling. Example: 2250 becomes
            // 2.25.
            monsterStat.nMove = (float)monsterDataReader.ReadInt32() * 0.001f;
            monsterStat.nMoveAniSpeed = (float)monsterDataReader.ReadInt32() * 0.001f;
            monsterStat.nDropItemIndex = monsterDataReader.ReadInt32();
            monsterStat.nDropItemCount = monsterDataReader.ReadInt32();
            monsterStat.nDropItemPercent = monsterDataReader.ReadInt32();
            // Gold and show ranges are stored as plain Int32 pairs, minimum first. Nothing here
            // checks that the minimum does not exceed the maximum.
            monsterStat.nGoldMin = monsterDataReader.ReadInt32();
            monsterStat.nGoldMax = monsterDataReader.ReadInt32();
            monsterStat.nShowMin = monsterDataReader.ReadInt32();
            monsterStat.nShowMax = monsterDataReader.ReadInt32();
            monsterStat.fMonsterScale = (float)monsterDataReader.ReadInt32() * 0.001f;

            // Each string is stored as a 16-bit byte length followed by UTF-8 bytes.
            short strSize = monsterDataReader.ReadInt16();
            // ReadInt16 allows lengths up to 32767. A negative length makes ReadBytes throw
            // ArgumentOutOfRangeException, which stops the whole table load.
            monsterStat.strMonsterName = encoding.GetString(monsterDataReader.ReadBytes((int)strSize));
            strSize = monsterDataReader.ReadInt16();
            monsterStat.strPrefabName = encoding.GetString(monsterDataReader.ReadBytes((int)strSize));
            strSize = monsterDataReader.ReadInt16();
            monsterStat.strPrefabSkinName = encoding.GetString(monsterDataReader.ReadBytes((int)strSize));
            strSize = monsterDataReader.ReadInt16();
            monsterStat.strMissilePrefabName = encoding.GetString(monsterDataReader.ReadBytes((int)strSize));
            strSize = monsterDataReader.ReadInt16();
            monsterStat.strComment = encoding.GetString(monsterDataReader.ReadBytes((int)strSize));
            strSize = monsterDataReader.ReadInt16();
            monsterStat.strMonsterMent = encoding.GetString(monsterDataReader.ReadBytes((int)strSize));
            strSize = monsterDataReader.ReadInt16();
            monsterStat.strHeroMent = encoding.GetString(monsterDataReader.ReadBytes((int)strSize));

            // The revision values close the row. Example: 1100 becomes 1.1.
            monsterStat.AttRevisionValue = (float)monsterDataReader.ReadInt32() * 0.001f;
            monsterStat.HpRevisionValue = (float)monsterDataReader.ReadInt32() * 0.001f;
            monsterStat.GoldRevisionValue = (float)monsterDataReader.ReadInt32() * 0.001f;

            vMonsterStat.Add(monsterStat);
            // A zero death counter is registered under row position i, not under
            // monsterStat.nIndex. That position is the same key ReadDataFile uses when restoring
            // saved counts.
            m_vMonsterDeathCountData.Add(i, 0);
        }
        monsterDataReader.Close();
    }
    /// <summary>
    /// 스테이지 데이터 바이너리 파일 읽기
    /// </summary>
    public void ReadWaveData()
    {
        TextAsset waveDataBin = (TextAsset)Resources.Load("Data/Wave");
        MemoryStream waveDataStream = new MemoryStream(waveDataBin.bytes);
        BinaryReader waveDataReader = new BinaryReader(waveDataStream);

        // Each wave row is five Int32 values, 20 bytes. The last one is a creation time in
        // thousandths, so 500 becomes 0.5.
        int waveDataCount = waveDataReader.ReadInt32();

        for (int i = 0; i < waveDataCount; ++i)
        {
            DefineStruct.WaveData waveData = new DefineStruct.WaveData();

            waveData.nIndex = waveDataReader.ReadInt32();
            waveData.nWave = waveDataReader.ReadInt32();
            waveData.nMonsterIndex = waveDataReader.ReadInt32();
            // The strong type is cast from Int32 without a range check, like the monster type.
            waveData.eStrongType = (MonsterStrongType)waveDataReader.ReadInt32();
            waveData.fCreateTime = (float)waveDataReader.ReadInt32() * 0.001f;

            vWaveData.Add(waveData);
        }
        waveDataReader.Close();
    }
    /// <summary>
    /// 요정 팁 텍스트 데이터 읽기
    /// </summary>
    public void ReadTipData()
    {
        TextAsset tipDataBin = (TextAsset)Resources.Load("Data/Tip");
        MemoryStream tipDataStream = new MemoryStream(tipDataBin.bytes);
        BinaryReader tipDataReader = new BinaryReader(tipDataStream);

        // Each row is an Int32 index followed by one length-prefixed UTF-8 text code, so rows vary
        // in size with the length of their code.
        int tipDataCount = tipDataReader.ReadInt32();
        System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding(true);

        for (int i = 0; i < tipDataCount; ++i)
        {
            DefineStruct.FairyTip tip = new DefineStruct.FairyTip();

            tip.nIndex = tipDataReader.ReadInt32();
            short strSize = tipDataReader.ReadInt16();
            tip.strTextCode = encoding.GetString(tipDataReader.ReadBytes((int)strSize));

            vFairyTipInfo.Add(tip);
        }
        tipDataReader.Close();
    }
    /// <summary>
    /// 장비 테이블 데이터 읽기
    /// </summary>
    public void ReadEquipmentData()
    {
        TextAsset equipDataBin = (TextAsset)Resources.Load("Data/Equipment");
        MemoryStream equipDataStream = new MemoryStream(equipDataBin.bytes);
        BinaryReader equipDataReader = new BinaryReader(equipDataStream);

        // Rows mix Int32 fields with two length-prefixed strings, one in the middle and one at the
        // end. Each read has to follow the asset's field order exactly.
        int equipmentDataCount = equipDataReader.ReadInt32();
        System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding(true);

        for (int i = 0; i < equipmentDataCount; ++i)
        {
            DefineStruct.EquipmentData equipData = new DefineStruct.EquipmentData();

            equipData.nIndex = equipDataReader.ReadInt32();
            equipData.nType = equipDataReader.ReadInt32();
            equipData.nTypeIndex = equipDataReader.ReadInt32();
            equipData.nGrade = equipDataReader.ReadInt32();
            equipData.nAbilityValue = equipDataReader.ReadInt32();
            short strSize = equipDataReader.ReadInt16();
            // nImageIndex receives a decoded string. strSize is reused for the name string read at
            // the end of the row.
            equipData.nImageIndex = encoding.GetString(equipDataReader.ReadBytes((int)strSize));
            equipData.nMaterialsIndex = equipDataReader.ReadInt32();
            equipData.nMaterialNeedCount = equipDataReader.ReadInt32();
            equipData.nStrengthStep = equipDataReader.ReadInt32();
            strSize = equipDataReader.ReadInt16();
            equipData.strName = encoding.GetString(equipDataReader.ReadBytes((int)strSize));

            vEquipmentData.Add(equipData);
        }

        // Closing the BinaryReader also closes the MemoryStream beneath it.
        equipDataReader.Close();
    }
}
