/*
 * Loads four binary data tables, bundled as Unity resources, into the TextManager and into
 * DataManager's collections. Each reader loads a TextAsset from Resources and reads a leading
 * Int32 row count. It then reads each row's fields in a fixed order. Strings are stored as an
 * Int16 byte length followed by that many UTF-8 bytes, and many fractional values are stored as
 * integers scaled by 1000. The file layout has no field markers, so a read order that differs from
 * the file shifts every later value in the stream.
 */
using System.IO;
using System.Text;
using DefineEnum;
using DefineStruct;
using HDTextLanguage;
using UnityEngine;

public partial class DataManager : MonoBehaviour
{
	public delegate void AchievementTitleDelegate();

	public delegate void SkillButtonDelegate();

	public delegate void SpecialMissionDelegate();

	public delegate void SuperAttackSkillDelegate();

	public delegate void WaveButtonDelegate();

	public void ReadTextData()
	{
		// Reset runs before any AddText call, so the table is filled only from this file's rows.
		TextManager.instance.Reset();
		TextAsset textAsset = (TextAsset)Resources.Load("Data/Text");
		// The reader works on an in-memory stream over the asset's bytes; BinaryReader reads each
		// Int32 and Int16 as little-endian.
		BinaryReader binaryReader = new BinaryReader(new MemoryStream(textAsset.bytes));
		int rowCount = binaryReader.ReadInt32();
		// Only GetString is used on this encoding, so the byte-order-mark flag passed to the
		// constructor plays no part in decoding.
		UTF8Encoding encoding = new UTF8Encoding(true);
		for (int i = 0; i < rowCount; i++)
		{
			// The row's leading Int32 is read only to move the stream past it; it is not stored.
			binaryReader.ReadInt32();
			// The length is an Int16, so one string can hold at most 32767 bytes; a negative
			// length makes ReadBytes throw.
			short count = binaryReader.ReadInt16();
			string key = encoding.GetString(binaryReader.ReadBytes(count));
			count = binaryReader.ReadInt16();
			// The seven language strings follow the key in the order KR, US, ES, JP, FR, CN, TW,
			// and that order has to match the file's columns.
			TextManager.instance.AddText(HDCountryCode.KR, key, encoding.GetString(binaryReader.ReadBytes(count)));
			count = binaryReader.ReadInt16();
			TextManager.instance.AddText(HDCountryCode.US, key, encoding.GetString(binaryReader.ReadBytes(count)));
			count = binaryReader.ReadInt16();
			TextManager.instance.AddText(HDCountryCode.ES, key, encoding.GetString(binaryReader.ReadBytes(count)));
			count = binaryReader.ReadInt16();
			TextManager.instance.AddText(HDCountryCode.JP, key, encoding.GetString(binaryReader.ReadBytes(count)));
			count = binaryReader.ReadInt16();
			TextManager.instance.AddText(HDCountryCode.FR, key, encoding.GetString(binaryReader.ReadBytes(count)));
			count = binaryReader.ReadInt16();
			TextManager.instance.AddText(HDCountryCode.CN, key, encoding.GetString(binaryReader.ReadBytes(count)));
			count = binaryReader.ReadInt16();
			TextManager.instance.AddText(HDCountryCode.TW, key, encoding.GetString(binaryReader.ReadBytes(count)));
		}
		binaryReader.Close();
		// LoadText is called once, after every row has added all seven languages.
		TextManager.instance.LoadText();
	}

	public void ReadRuneData()
	{
		TextAsset textAsset = (TextAsset)Resources.Load("Data/Rune");
		BinaryReader binaryReader = new BinaryReader(new MemoryStream(textAsset.bytes));
		int rowCount = binaryReader.ReadInt32();
		UTF8Encoding encoding = new UTF8Encoding(true);
		for (int i = 0; i < rowCount; i++)
		{
			// As in the text table, the row's leading Int32 is skipped.
			binaryReader.ReadInt32();
			int runeType = binaryReader.ReadInt32();
			// The file stores a 1-based level that becomes a 0-based key, so a stored 1 is added
			// under key 0.
			int index = binaryReader.ReadInt32() - 1;
			RuneData runeData = new RuneData();
			runeData.nCost = binaryReader.ReadInt32();
			// Ability values are stored times 1000: a stored 1500 becomes 1.5f.
			runeData.fAbillity = (float)binaryReader.ReadInt32() * 0.001f;
			// A rune type outside these five cases is still read from the stream, which keeps
			// later rows aligned, but the row is not stored anywhere.
			switch ((RuneType)runeType)
			{
			case RuneType.Speed:
				m_vRuneSpeedDataList.Add(index, runeData);
				break;
			case RuneType.Critical:
				m_vRuneCriticalDataList.Add(index, runeData);
				break;
			case RuneType.Escape:
				m_vRuneEscapeDataList.Add(index, runeData);
				break;
			case RuneType.Attack:
				m_vRuneAttackDataList.Add(index, runeData);
				break;
			case RuneType.Heal:
				m_vRuneHealDataList.Add(index, runeData);
				break;
			}
		}
		binaryReader.Close();
	}

	public void ReadSpecialMissionData()
	{
		TextAsset textAsset = (TextAsset)Resources.Load("Data/SpecialMission");
		BinaryReader binaryReader = new BinaryReader(new MemoryStream(textAsset.bytes));
		int rowCount = binaryReader.ReadInt32();
		UTF8Encoding encoding = new UTF8Encoding(true);
		for (int i = 0; i < rowCount; i++)
		{
			binaryReader.ReadInt32();
			SpecialMissionInfo specialMissionInfo = new SpecialMissionInfo();
			specialMissionInfo.eMissionType = (SpecialMissionType)binaryReader.ReadInt32();
			specialMissionInfo.nMissionCompleteValue = binaryReader.ReadInt32();
			specialMissionInfo.eMissionRewardType = (SpecialMissionRewardType)binaryReader.ReadInt32();
			specialMissionInfo.nMissionRewardValue = binaryReader.ReadInt32();
			// Keys run 0 to rowCount - 1 in file order, whatever values the file holds in its
			// skipped first column.
			m_vSpecialMissionList.Add(i, specialMissionInfo);
		}
		binaryReader.Close();
	}

	/// <summary>
	/// Unlike the other readers, no leading Int32 is skipped here: the first value of each row
	/// becomes nIndex.
	/// </summary>
	public void ReadBossMonsterData()
	{
		TextAsset textAsset = (TextAsset)Resources.Load("Data/WorldBossMonster");
		BinaryReader binaryReader = new BinaryReader(new MemoryStream(textAsset.bytes));
		int rowCount = binaryReader.ReadInt32();
		UTF8Encoding encoding = new UTF8Encoding(true);
		for (int i = 0; i < rowCount; i++)
		{
			WorldBossMonsterInfo worldBossMonsterInfo = new WorldBossMonsterInfo();
			worldBossMonsterInfo.nIndex = binaryReader.ReadInt32();
			worldBossMonsterInfo.eType = (MonsterType)binaryReader.ReadInt32();
			worldBossMonsterInfo.nAtt = binaryReader.ReadInt32();
			// Attack speed, cool time, move, move animation speed and scale are all stored times
			// 1000, so a stored 1250 becomes 1.25f.
			worldBossMonsterInfo.fAttSpeed = (float)binaryReader.ReadInt32() * 0.001f;
			worldBossMonsterInfo.fCoolTime = (float)binaryReader.ReadInt32() * 0.001f;
			worldBossMonsterInfo.nHp = binaryReader.ReadInt32();
			worldBossMonsterInfo.nDef = binaryReader.ReadInt32();
			worldBossMonsterInfo.nCtp = binaryReader.ReadInt32();
			worldBossMonsterInfo.nCt = binaryReader.ReadInt32();
			worldBossMonsterInfo.nDex = binaryReader.ReadInt32();
			worldBossMonsterInfo.nMove = (float)binaryReader.ReadInt32() * 0.001f;
			worldBossMonsterInfo.nMoveAniSpeed = (float)binaryReader.ReadInt32() * 0.001f;
			worldBossMonsterInfo.nDropItemIndex = binaryReader.ReadInt32();
			worldBossMonsterInfo.nDropItemCount = binaryReader.ReadInt32();
			worldBossMonsterInfo.nDropItemPercent = binaryReader.ReadInt32();
			worldBossMonsterInfo.nGoldMin = binaryReader.ReadInt32();
			worldBossMonsterInfo.nGoldMax = binaryReader.ReadInt32();
			worldBossMonsterInfo.nShowMin = binaryReader.ReadInt32();
			worldBossMonsterInfo.nShowMax = binaryReader.ReadInt32();
			worldBossMonsterInfo.fMonsterScale = (float)binaryReader.ReadInt32() * 0.001f;
			// Seven length-prefixed strings follow, in this order: name, prefab, skin prefab,
			// missile prefab, comment, monster line and hero line.
			short count = binaryReader.ReadInt16();
			worldBossMonsterInfo.strMonsterName = encoding.GetString(binaryReader.ReadBytes(count));
			count = binaryReader.ReadInt16();
			worldBossMonsterInfo.strPrefabName = encoding.GetString(binaryReader.ReadBytes(count));
			count = binaryReader.ReadInt16();
			worldBossMonsterInfo.strPrefabSkinName = encoding.GetString(binaryReader.ReadBytes(count));
			count = binaryReader.ReadInt16();
			worldBossMonsterInfo.strMissilePrefabName = encoding.GetString(binaryReader.ReadBytes(count));
			count = binaryReader.ReadInt16();
			worldBossMonsterInfo.strComment = encoding.GetString(binaryReader.ReadBytes(count));
			count = binaryReader.ReadInt16();
			worldBossMonsterInfo.strMonsterMent = encoding.GetString(binaryReader.ReadBytes(count));
			count = binaryReader.ReadInt16();
			worldBossMonsterInfo.strHeroMent = encoding.GetString(binaryReader.ReadBytes(count));
			// The three revision multipliers use the same 1000 scaling as the other fractional
			// fields.
			worldBossMonsterInfo.AttRevisionValue = (float)binaryReader.ReadInt32() * 0.001f;
			worldBossMonsterInfo.HpRevisionValue = (float)binaryReader.ReadInt32() * 0.001f;
			worldBossMonsterInfo.GoldRevisionValue = (float)binaryReader.ReadInt32() * 0.001f;
			worldBossMonsterInfo.nNeedTicketValue = binaryReader.ReadInt32();
			// Eleven Min/Max pairs follow, each Min before its Max, in this order: four materials,
			// five runes, gold and magic stone.
			worldBossMonsterInfo.WeaponMaterial.Min = binaryReader.ReadInt32();
			worldBossMonsterInfo.WeaponMaterial.Max = binaryReader.ReadInt32();
			worldBossMonsterInfo.ArmorMaterial.Min = binaryReader.ReadInt32();
			worldBossMonsterInfo.ArmorMaterial.Max = binaryReader.ReadInt32();
			worldBossMonsterInfo.ShieldMaterial.Min = binaryReader.ReadInt32();
			worldBossMonsterInfo.ShieldMaterial.Max = binaryReader.ReadInt32();
			worldBossMonsterInfo.HelmetMaterial.Min = binaryReader.ReadInt32();
			worldBossMonsterInfo.HelmetMaterial.Max = binaryReader.ReadInt32();
			worldBossMonsterInfo.SRune.Min = binaryReader.ReadInt32();
			worldBossMonsterInfo.SRune.Max = binaryReader.ReadInt32();
			worldBossMonsterInfo.CRune.Min = binaryReader.ReadInt32();
			worldBossMonsterInfo.CRune.Max = binaryReader.ReadInt32();
			worldBossMonsterInfo.ERune.Min = binaryReader.ReadInt32();
			worldBossMonsterInfo.ERune.Max = binaryReader.ReadInt32();
			worldBossMonsterInfo.ARune.Min = binaryReader.ReadInt32();
			worldBossMonsterInfo.ARune.Max = binaryReader.ReadInt32();
			worldBossMonsterInfo.HRune.Min = binaryReader.ReadInt32();
			worldBossMonsterInfo.HRune.Max = binaryReader.ReadInt32();
			worldBossMonsterInfo.Gold.Min = binaryReader.ReadInt32();
			worldBossMonsterInfo.Gold.Max = binaryReader.ReadInt32();
			worldBossMonsterInfo.MagicStone.Min = binaryReader.ReadInt32();
			worldBossMonsterInfo.MagicStone.Max = binaryReader.ReadInt32();
			// The file holds exactly six Int32 values for each of these three step arrays, 18 in
			// all. Changing an array's length here without changing the file breaks every later
			// read.
			worldBossMonsterInfo.CrayzyStep = new int[6];
			for (int j = 0; j < 6; j++)
			{
				worldBossMonsterInfo.CrayzyStep[j] = binaryReader.ReadInt32();
			}
			worldBossMonsterInfo.RewardStep = new int[6];
			for (int k = 0; k < 6; k++)
			{
				worldBossMonsterInfo.RewardStep[k] = binaryReader.ReadInt32();
			}
			worldBossMonsterInfo.TimeStep = new int[6];
			for (int l = 0; l < 6; l++)
			{
				worldBossMonsterInfo.TimeStep[l] = binaryReader.ReadInt32();
			}
			// The info list and the stage table grow together. Position i in vWorldBossMonsterInfo
			// therefore lines up with key i in vWorldBossStageData.
			vWorldBossMonsterInfo.Add(worldBossMonsterInfo);
			WorldBossStageData worldBossStageData = new WorldBossStageData();
			// Each boss gets a fresh stage entry with a best score of zero and no clear flag set.
			worldBossStageData.nBestScore = 0L;
			worldBossStageData.bStageClearFlag = false;
			vWorldBossStageData.Add(i, worldBossStageData);
		}
		binaryReader.Close();
	}
}
