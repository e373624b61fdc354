/*
 * Builds DataManager's game tables, partly from values fixed in code and partly from binary
 * TextAssets loaded through Resources under "Data/". Each binary reader follows one pattern: a
 * leading Int32 row count, then that many fixed-layout records read with BinaryReader
 * (little-endian Int32 and Int16), where every string is an Int16 byte length followed by that
 * many UTF-8 bytes. The readers only append to lists and collections held elsewhere in the partial
 * class, so calling one twice adds a second copy of its rows. Two of them, ReadHudleData and
 * ReadPackageData, flatten fixed rows first and then group consecutive rows with the same index
 * into one data object per index. GetStorySetpData only returns rows after ReadStoryStepData has
 * filled m_vStoryStepList, and ReadPackageData needs TextManager.instance and CommonHeader's
 * instance to exist when it runs.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using HDTextLanguage;

public partial class DataManager : MonoBehaviour 
{
	/// <summary>
	/// Fills vHudleRewardInfo with fixed reward rows, then groups them into vHudleRewardData, one
	/// HudleRewardData per run of rows sharing nIndex; all six rows here use index 100, so exactly
	/// one group with six rewards is added.
	/// </summary>
	public void ReadHudleData()
	{
		// One _info value is filled and added again for each row; every field is set again before
		// each Add, so no row relies on values left from the previous one.
		DefineStruct.HudleRewardInfo _info = new DefineStruct.HudleRewardInfo();
		_info.nIndex = 100;
		_info.eRewardType = DefineEnum.HudleRewardType.Gold;
		_info.eRewardValue = 2000000;
		vHudleRewardInfo.Add(_info);
		
		_info.nIndex = 100;
		_info.eRewardType = DefineEnum.HudleRewardType.WeaponMaterial;
		_info.eRewardValue = 30;
		vHudleRewardInfo.Add(_info);
		
		_info.nIndex = 100;
		_info.eRewardType = DefineEnum.HudleRewardType.ArmorMaterial;
		_info.eRewardValue = 30;
		vHudleRewardInfo.Add(_info);
		
		_info.nIndex = 100;
		_info.eRewardType = DefineEnum.HudleRewardType.ShieldMaterial;
		_info.eRewardValue = 30;
		vHudleRewardInfo.Add(_info);
		
		_info.nIndex = 100;
		_info.eRewardType = DefineEnum.HudleRewardType.HelmetMaterial;
		_info.eRewardValue = 30;
		vHudleRewardInfo.Add(_info);
		
		_info.nIndex = 100;
		_info.eRewardType = DefineEnum.HudleRewardType.MagicStone;
		_info.eRewardValue = 10;
		vHudleRewardInfo.Add(_info);
		
		// Grouping pass: _vBufferInfo collects the current run of rows and _nBufferWaveIndex holds
		// that run's index; a group is only closed when the index changes, so rows for one wave
		// must be next to each other, and a wave index that appears again later forms a second,
		// separate group.
		int _nBufferWaveIndex = 0;
		List<DefineStruct.HudleRewardInfo> _vBufferInfo = new List<DefineStruct.HudleRewardInfo>();
		for (int i = 0; i < vHudleRewardInfo.Count; i++)
		{
			// Row 0 never closes a group because there is nothing buffered yet; the first row only
			// seeds the buffer and the remembered index.
			if (i!=0 && vHudleRewardInfo[i].nIndex != _nBufferWaveIndex)
			{
				DefineStruct.HudleRewardData _data = new DefineStruct.HudleRewardData();
				_data.nWaveIndex = _nBufferWaveIndex;
				_data.bCompleteFlag = false;
				_data.RewardInfo = new List<DefineStruct.HudleRewardInfo>();
				
				// The buffered rows are copied into a new list before the buffer is cleared just
				// below, so the stored group keeps its rows.
				for (int j = 0; j < _vBufferInfo.Count; j++)
				{
					_data.RewardInfo.Add(_vBufferInfo[j]);
				}
				
				vHudleRewardData.Add(_data);
				_vBufferInfo.Clear();
				
				// The row that ended the previous run starts the next one, so no row is dropped at
				// a boundary.
				_vBufferInfo.Add(vHudleRewardInfo[i]);
				_nBufferWaveIndex = vHudleRewardInfo[i].nIndex;
			}
			else
			{
				_vBufferInfo.Add(vHudleRewardInfo[i]);
				_nBufferWaveIndex = vHudleRewardInfo[i].nIndex;
			}
		}
		
		// The last run is never closed inside the loop because no later row changes the index, so
		// it is added here; with the six rows above, this is the only place a group is created.
		if (_vBufferInfo.Count != 0)
		{
			DefineStruct.HudleRewardData _data = new DefineStruct.HudleRewardData();
			_data.nWaveIndex = _nBufferWaveIndex;
			_data.bCompleteFlag = false;
			_data.RewardInfo = new List<DefineStruct.HudleRewardInfo>();
			_data.RewardInfo = _vBufferInfo;
			vHudleRewardData.Add(_data);
		}
	}

	/// <summary>
	/// Linear scan of m_vStoryStepList that returns a new list of every step whose nScenarioIndex
	/// equals index, in load order; it returns an empty list, never null, when nothing matches or
	/// when the steps are not loaded yet.
	/// </summary>
	public List<DefineStruct.StoryStepData> GetStorySetpData(int index)
	{
		List<DefineStruct.StoryStepData> retVector =new List<DefineStruct.StoryStepData>();
		for (int i =0;i<m_vStoryStepList.Count;++i)
		{
			if (m_vStoryStepList[i].nScenarioIndex == index)
			{
				retVector.Add(m_vStoryStepList[i]);
			}
		}
		return retVector;
	}
	
	/// <summary>
	/// Record layout of Data/Story: an Int32 that is read and discarded, the scenario index, a
	/// length-prefixed image name, then nPositionY; every record is appended to m_vStoryStepList
	/// for GetStorySetpData to filter.
	/// </summary>
	public void ReadStoryStepData()
	{
		// Resources.Load returns null when the asset is missing, and the cast with "as" also gives
		// null for a non-TextAsset, so asset.bytes would then throw a NullReferenceException.
		TextAsset asset = Resources.Load("Data/Story") as TextAsset;
		
		System.IO.BinaryReader reader = new System.IO.BinaryReader(new System.IO.MemoryStream(asset.bytes));
		
		// The leading count is trusted as is: if the file holds fewer records, a later ReadInt32
		// throws EndOfStreamException.
		int nCount = reader.ReadInt32();
		UTF8Encoding utf8string = new UTF8Encoding(true);
		
		for (int i = 0; i < nCount; ++i)
		{
			DefineStruct.StoryStepData _data = new DefineStruct.StoryStepData();
			reader.ReadInt32();//9XER
			_data.nScenarioIndex = reader.ReadInt32();
			// A negative length makes ReadBytes throw; a length longer than the remaining data
			// returns only the bytes left, which shifts every field read after it.
			short _size = reader.ReadInt16();//ÇöÀç ³»¿ëÀÇ Å©±â¸¦ °¡Á®¿Â´Ù.
			_data.strImageName = utf8string.GetString(reader.ReadBytes(_size));
			_data.nPositionY = reader.ReadInt32();
		
			m_vStoryStepList.Add(_data);
		}
		
		reader.Close();
	}
	
	/// <summary>
	/// Builds the package shop: flat PackageProductInfo rows for package indices 0 to 8, grouped
	/// into one PackageProductData per index in vPackageProductData, then titles, subtitles and
	/// condition levels are set by list position.
	/// </summary>
	public void ReadPackageData()
	{
		//Survival
		{
			DefineStruct.PackageProductInfo _info = new DefineStruct.PackageProductInfo();
			_info.nPackageIndex = 0;
		 	_info.eProductType = DefineEnum.PackageProductType.MagicStone;
			_info.eProductValue = 30;
			vPackageProductInfo.Add(_info);
			
			_info.nPackageIndex = 0;
		 	_info.eProductType = DefineEnum.PackageProductType.GoldBuff;
			_info.eProductValue = 1800;
			vPackageProductInfo.Add(_info);
			
			_info.nPackageIndex = 0;
		 	_info.eProductType = DefineEnum.PackageProductType.EquipWeapon;
			_info.eProductValue = 450;
			vPackageProductInfo.Add(_info);
			
			_info.nPackageIndex = 0;
		 	_info.eProductType = DefineEnum.PackageProductType.EquipArmor;
			_info.eProductValue = 450;
			vPackageProductInfo.Add(_info);
			
			_info.nPackageIndex = 0;
		 	_info.eProductType = DefineEnum.PackageProductType.EquipShield;
			_info.eProductValue = 450;
			vPackageProductInfo.Add(_info);
			
			_info.nPackageIndex = 0;
		 	_info.eProductType = DefineEnum.PackageProductType.EquipHelmet;
			_info.eProductValue = 450;
			vPackageProductInfo.Add(_info);
			
			_info.nPackageIndex = 0;
		 	_info.eProductType = DefineEnum.PackageProductType.CharacterLevelUp;
			// The level-up count is copied from the CommonHeader singleton when this runs, the
			// same way in all four of the first package blocks.
			_info.eProductValue = CommonHeader.GetInstance().PackageCharacterLevelUpCount;
			vPackageProductInfo.Add(_info);
		}
		
		//Standard
		{
			DefineStruct.PackageProductInfo _info = new DefineStruct.PackageProductInfo();
			_info.nPackageIndex = 1;
		 	_info.eProductType = DefineEnum.PackageProductType.MagicStone;
			_info.eProductValue = 50;
			vPackageProductInfo.Add(_info);
			
			_info.nPackageIndex = 1;
		 	_info.eProductType = DefineEnum.PackageProductType.GoldBuff;
			_info.eProductValue = 3600;
			vPackageProductInfo.Add(_info);
			
			_info.nPackageIndex = 1;
		 	_info.eProductType = DefineEnum.PackageProductType.EquipWeapon;
			_info.eProductValue = 3000;
			vPackageProductInfo.Add(_info);
			
			_info.nPackageIndex = 1;
		 	_info.eProductType = DefineEnum.PackageProductType.EquipArmor;
			_info.eProductValue = 3000;
			vPackageProductInfo.Add(_info);
			
			_info.nPackageIndex = 1;
		 	_info.eProductType = DefineEnum.PackageProductType.EquipShield;
			_info.eProductValue = 3000;
			vPackageProductInfo.Add(_info);
			
			_info.nPackageIndex = 1;
		 	_info.eProductType = DefineEnum.PackageProductType.EquipHelmet;
			_info.eProductValue = 3000;
			vPackageProductInfo.Add(_info);
			
			_info.nPackageIndex = 1;
		 	_info.eProductType = DefineEnum.PackageProductType.CharacterLevelUp;
			_info.eProductValue = CommonHeader.GetInstance().PackageCharacterLevelUpCount;
			vPackageProductInfo.Add(_info);
		}
		
		//Premium
		{
			DefineStruct.PackageProductInfo _info = new DefineStruct.PackageProductInfo();
			_info.nPackageIndex = 2;
		 	_info.eProductType = DefineEnum.PackageProductType.MagicStone;
			_info.eProductValue = 150;
			vPackageProductInfo.Add(_info);
			
			_info.nPackageIndex = 2;
		 	_info.eProductType = DefineEnum.PackageProductType.GoldBuff;
			_info.eProductValue = 7200;
			vPackageProductInfo.Add(_info);
			
			_info.nPackageIndex = 2;
		 	_info.eProductType = DefineEnum.PackageProductType.EquipWeapon;
			_info.eProductValue = 10000;
			vPackageProductInfo.Add(_info);
			
			_info.nPackageIndex = 2;
		 	_info.eProductType = DefineEnum.PackageProductType.EquipArmor;
			_info.eProductValue = 10000;
			vPackageProductInfo.Add(_info);
			
			_info.nPackageIndex = 2;
		 	_info.eProductType = DefineEnum.PackageProductType.EquipShield;
			_info.eProductValue = 10000;
			vPackageProductInfo.Add(_info);
			
			_info.nPackageIndex = 2;
		 	_info.eProductType = DefineEnum.PackageProductType.EquipHelmet;
			_info.eProductValue = 10000;
			vPackageProductInfo.Add(_info);
			
			_info.nPackageIndex = 2;
		 	_info.eProductType = DefineEnum.PackageProductType.CharacterLevelUp;
			_info.eProductValue = CommonHeader.GetInstance().PackageCharacterLevelUpCount;
			vPackageProductInfo.Add(_info);
		}
		
		//Premium Special
		{
			DefineStruct.PackageProductInfo _info = new DefineStruct.PackageProductInfo();
			_info.nPackageIndex = 3;
		 	_info.eProductType = DefineEnum.PackageProductType.MagicStone;
			_info.eProductValue = 300;
			vPackageProductInfo.Add(_info);
			
			_info.nPackageIndex = 3;
		 	_info.eProductType = DefineEnum.PackageProductType.GoldBuff;
			_info.eProductValue = 14400;
			vPackageProductInfo.Add(_info);
			
			_info.nPackageIndex = 3;
		 	_info.eProductType = DefineEnum.PackageProductType.EquipWeapon;
			_info.eProductValue = 25000;
			vPackageProductInfo.Add(_info);
			
			_info.nPackageIndex = 3;
		 	_info.eProductType = DefineEnum.PackageProductType.EquipArmor;
			_info.eProductValue = 25000;
			vPackageProductInfo.Add(_info);
			
			_info.nPackageIndex = 3;
		 	_info.eProductType = DefineEnum.PackageProductType.EquipShield;
			_info.eProductValue = 25000;
			vPackageProductInfo.Add(_info);
			
			_info.nPackageIndex = 3;
		 	_info.eProductType = DefineEnum.PackageProductType.EquipHelmet;
			_info.eProductValue = 25000;
			vPackageProductInfo.Add(_info);
			
			_info.nPackageIndex = 3;
		 	_info.eProductType = DefineEnum.PackageProductType.CharacterLevelUp;
			_info.eProductValue = CommonHeader.GetInstance().PackageCharacterLevelUpCount;
			vPackageProductInfo.Add(_info);
		}
		
		//fairy pack
		{
			DefineStruct.PackageProductInfo _info = new DefineStruct.PackageProductInfo();
			_info.nPackageIndex = 4;
		 	_info.eProductType = DefineEnum.PackageProductType.MagicStone;
			_info.eProductValue = 30;
			vPackageProductInfo.Add(_info);
			
			_info.nPackageIndex = 4;
		 	_info.eProductType = DefineEnum.PackageProductType.AttackFairy;
			_info.eProductValue = 1;
			vPackageProductInfo.Add(_info);
			
			_info.nPackageIndex = 4;
		 	_info.eProductType = DefineEnum.PackageProductType.HealFairy;
			_info.eProductValue = 1;
			vPackageProductInfo.Add(_info);
			
			_info.nPackageIndex = 5;
		 	_info.eProductType = DefineEnum.PackageProductType.AutoFairyAttackBuff;
			_info.eProductValue = 10800;
			vPackageProductInfo.Add(_info);
			
			_info.nPackageIndex = 5;
		 	_info.eProductType = DefineEnum.PackageProductType.AutoFairyHealBuff;
			_info.eProductValue = 10800;
			vPackageProductInfo.Add(_info);
			
			_info.nPackageIndex = 5;
		 	_info.eProductType = DefineEnum.PackageProductType.Gold;
			_info.eProductValue = 500000;
			vPackageProductInfo.Add(_info);
			
			_info.nPackageIndex = 6;
		 	_info.eProductType = DefineEnum.PackageProductType.AttackFairy;
			_info.eProductValue = 5;
			vPackageProductInfo.Add(_info);
			
			_info.nPackageIndex = 6;
		 	_info.eProductType = DefineEnum.PackageProductType.HealFairy;
			_info.eProductValue = 5;
			vPackageProductInfo.Add(_info);
				
			_info.nPackageIndex = 6;
		 	_info.eProductType = DefineEnum.PackageProductType.MagicStone;
			_info.eProductValue = 150;
			vPackageProductInfo.Add(_info);

			_info.nPackageIndex = 7;
			_info.eProductType = DefineEnum.PackageProductType.RichFairy;
			_info.eProductValue = 5;
			vPackageProductInfo.Add(_info);
			
			_info.nPackageIndex = 7;
			_info.eProductType = DefineEnum.PackageProductType.RichCat;
			_info.eProductValue = 5;
			vPackageProductInfo.Add(_info);
			
			_info.nPackageIndex = 7;
		 	_info.eProductType = DefineEnum.PackageProductType.MagicStone;
			_info.eProductValue = 300;
			vPackageProductInfo.Add(_info);
			
			_info.nPackageIndex = 8;
			_info.eProductType = DefineEnum.PackageProductType.DogKnight;
			_info.eProductValue = 5;
			vPackageProductInfo.Add(_info);
			
			_info.nPackageIndex = 8;
			_info.eProductType = DefineEnum.PackageProductType.FairyQueen;
			_info.eProductValue = 5;
			vPackageProductInfo.Add(_info);
			
			_info.nPackageIndex = 8;
		 	_info.eProductType = DefineEnum.PackageProductType.MagicStone;
			_info.eProductValue = 500;
			vPackageProductInfo.Add(_info);
		}
		
		// Same grouping pass as in ReadHudleData: consecutive rows with equal nPackageIndex become
		// one PackageProductData with bPackageBuyFlag false. The rows above are 7 each for indices
		// 0 to 3 and 3 each for indices 4 to 8, 39 rows in all, which gives 9 groups in index
		// order.
		int nPackageIndexMemory = 0;
		List<DefineStruct.PackageProductInfo> vBufferInfo = new List<DefineStruct.PackageProductInfo>();
		for(int i = 0 ; i < vPackageProductInfo.Count; i++)
		{
			if (i != 0 && vPackageProductInfo[i].nPackageIndex != nPackageIndexMemory)
			{
				DefineStruct.PackageProductData _data = new DefineStruct.PackageProductData();
				_data.nPackageIndex = nPackageIndexMemory;
				_data.bPackageBuyFlag = false;
				_data.PackageProductInfo = new List<DefineStruct.PackageProductInfo>();
				
				for(int j = 0 ; j < vBufferInfo.Count; j++)
				{
					_data.PackageProductInfo.Add(vBufferInfo[j]);
				}
				vPackageProductData.Add(_data);
				vBufferInfo.Clear();
				
				vBufferInfo.Add(vPackageProductInfo[i]);
				nPackageIndexMemory = vPackageProductInfo[i].nPackageIndex;
			}
			else
			{
				vBufferInfo.Add(vPackageProductInfo[i]);
				nPackageIndexMemory = vPackageProductInfo[i].nPackageIndex;
			}
		}
		// Closes the final run, package 8, which the loop leaves open because no row after it
		// changes the index.
		if (vBufferInfo.Count != 0)
		{
			DefineStruct.PackageProductData _data = new DefineStruct.PackageProductData();
			_data.nPackageIndex = nPackageIndexMemory;
			_data.bPackageBuyFlag = false;
			_data.PackageProductInfo = new List<DefineStruct.PackageProductInfo>();
			_data.PackageProductInfo = vBufferInfo;
			vPackageProductData.Add(_data);
		}
		
		// Titles are set by list position rather than by nPackageIndex, so this needs at least
		// nine groups ordered as built above; fewer groups make these indexers throw
		// ArgumentOutOfRangeException.
		vPackageProductData[0].strPackageTitle = TextManager.instance.GetText("Popup_PackageTitle1");
		vPackageProductData[1].strPackageTitle = TextManager.instance.GetText("Popup_PackageTitle2");
		vPackageProductData[2].strPackageTitle = TextManager.instance.GetText("Popup_PackageTitle3");
		vPackageProductData[3].strPackageTitle = TextManager.instance.GetText("Popup_PackageTitle4");
		
		vPackageProductData[4].strPackageTitle = TextManager.instance.GetText("Popup_PackageTitle5");
		vPackageProductData[5].strPackageTitle = TextManager.instance.GetText("Popup_PackageTitle6");
		// Positions 6 and 8 use a looked-up text with "2" appended.
		vPackageProductData[6].strPackageTitle = TextManager.instance.GetText("Popup_PackageTitle6")+"2";
		vPackageProductData[7].strPackageTitle = TextManager.instance.GetText("Popup_PackageTitle7");
		vPackageProductData[8].strPackageTitle = TextManager.instance.GetText("Popup_PackageTitle8")+"2";
		
		// The first four subtitles share one format text, each filled with its position plus one
		// (1 to 4) as the {0} argument.
		vPackageProductData[0].strPackageLittleTitle = string.Format(TextManager.instance.GetText("Popup_PackageLittleTitle1"),1);
		vPackageProductData[1].strPackageLittleTitle = string.Format(TextManager.instance.GetText("Popup_PackageLittleTitle1"),2);
		vPackageProductData[2].strPackageLittleTitle = string.Format(TextManager.instance.GetText("Popup_PackageLittleTitle1"),3);
		vPackageProductData[3].strPackageLittleTitle = string.Format(TextManager.instance.GetText("Popup_PackageLittleTitle1"),4);
		vPackageProductData[4].strPackageLittleTitle = TextManager.instance.GetText("Popup_PackageLittleTitle2");
		vPackageProductData[5].strPackageLittleTitle = TextManager.instance.GetText("Popup_PackageLittleTitle3");
		vPackageProductData[6].strPackageLittleTitle = TextManager.instance.GetText("Popup_PackageLittleTitle3");
		vPackageProductData[7].strPackageLittleTitle = TextManager.instance.GetText("Popup_PackageLittleTitle7");
		vPackageProductData[8].strPackageLittleTitle = TextManager.instance.GetText("Popup_PackageLittleTitle8");
		
		// The first four packages get condition levels 7, 20, 40 and 70; the other five all get
		// 100000.
		vPackageProductData[0].nPackageConditionLevel = 7;
		vPackageProductData[1].nPackageConditionLevel = 20;
		vPackageProductData[2].nPackageConditionLevel = 40;
		vPackageProductData[3].nPackageConditionLevel = 70;
		vPackageProductData[4].nPackageConditionLevel = 100000;
		vPackageProductData[5].nPackageConditionLevel = 100000;
		vPackageProductData[6].nPackageConditionLevel = 100000;
		vPackageProductData[7].nPackageConditionLevel = 100000;
		vPackageProductData[8].nPackageConditionLevel = 100000;
	}
	
	/// <summary>
	/// Record layout of Data/Google_Achievement: index, AchievementType as an Int32, a
	/// length-prefixed code string, then the reward condition; every entry starts with
	/// bCompleteFlag false.
	/// </summary>
	public void ReadGPAchievementData()
	{
		TextAsset asset = Resources.Load("Data/Google_Achievement") as TextAsset;
		
		System.IO.BinaryReader reader = new System.IO.BinaryReader(new System.IO.MemoryStream(asset.bytes));
		int nCount = reader.ReadInt32();
		UTF8Encoding utf8string = new UTF8Encoding(true);
		
		for (int i = 0; i < nCount; ++i)
		{
			DefineStruct.GPAchievementInfo _info = new DefineStruct.GPAchievementInfo();
			_info.nIndex = reader.ReadInt32();
			_info.eType = (DefineEnum.AchievementType)reader.ReadInt32();
			short _size = reader.ReadInt16();//ÇöÀç ³»¿ëÀÇ Å©±â¸¦ °¡Á®¿Â´Ù.
			_info.strCode = utf8string.GetString(reader.ReadBytes(_size));
			_info.nRewardCondition = reader.ReadInt32();
			_info.bCompleteFlag = false;
			
			vGPAchievementInfo.Add(_info);
		}
		
		reader.Close();
	}
	
	/// <summary>
	/// Reads Data/Fairy_Upgrade into vFairyLevelData (one row per level) and adds a FairyLevelInfo
	/// at level 0 to vFairyLevelInfo for each run of rows with a new fairy type and skill type
	/// pair.
	/// </summary>
	public void ReadFairyLevelData()
	{
		TextAsset asset = Resources.Load("Data/Fairy_Upgrade") as TextAsset;
		System.IO.BinaryReader reader = new System.IO.BinaryReader(new System.IO.MemoryStream(asset.bytes));
		int nCount = reader.ReadInt32();
		UTF8Encoding utf8string = new UTF8Encoding(true);
		
		// The previous pair starts as Attaker with skill type 0, so a leading run of rows with
		// exactly that pair adds no FairyLevelInfo, and any other first row adds one.
		DefineEnum.FairyType _eType = DefineEnum.FairyType.Attaker;
		int nSkillIndex = 0;//¹öÇÁ~~~~
		for (int i = 0; i < nCount; ++i)
		{
			DefineStruct.FairyLevelData _info = new DefineStruct.FairyLevelData();
			_info.nIndex = reader.ReadInt32();
			_info.nFairyType = (DefineEnum.FairyType)reader.ReadInt32();
			_info.nFairySkillType = reader.ReadInt32();
			_info.nFairyLevel = reader.ReadInt32();
			_info.nFairyPrice = reader.ReadInt32();
			_info.nFairyAbility = reader.ReadInt32();
			vFairyLevelData.Add(_info);
			
			// Only the row just before is compared, so rows must be grouped by type and skill
			// type; a pair that shows up again after a different pair gets a second
			// FairyLevelInfo.
			if (_eType != _info.nFairyType || nSkillIndex != _info.nFairySkillType)
			{
				_eType = _info.nFairyType;
				nSkillIndex = _info.nFairySkillType;
				DefineStruct.FairyLevelInfo _Levelinfo = new DefineStruct.FairyLevelInfo();
				_Levelinfo.nFiaryType = _eType;
				_Levelinfo.nFiarySkillType = nSkillIndex;
				_Levelinfo.nFairyNowLevel = 0;
				vFairyLevelInfo.Add(_Levelinfo);
			}
		}
		reader.Close();
	}
	
	/// <summary>
	/// Reads Data/Achievement into vAchievementInfo (every row) and adds one progress entry per
	/// achievement index to m_vAchievementData, keyed by the index cast to
	/// AchievementConditionType.
	/// </summary>
	public void ReadAchievementData()
	{
		TextAsset asset = Resources.Load("Data/Achievement") as TextAsset;
		
		System.IO.BinaryReader reader = new System.IO.BinaryReader(new System.IO.MemoryStream(asset.bytes));
		
		int nCount = reader.ReadInt32();
		UTF8Encoding utf8string = new UTF8Encoding(true);
		
		for (int i = 0; i < nCount; ++i)
		{
			// The first Int32 of each record is read and discarded to move to the index field.
			reader.ReadInt32();//9XER
			DefineStruct.AchievementInfo _info = new DefineStruct.AchievementInfo();
			_info.nIndex = reader.ReadInt32();
			_info.eRewardType = (DefineEnum.AchievementRewardType)reader.ReadInt32();
			
			_info.eType = (DefineEnum.AchievementType)reader.ReadInt32();
			_info.nOrder = reader.ReadInt32();
			_info.nRewardCount = reader.ReadInt32();
			
			short _size;
			_size = reader.ReadInt16();//ÇöÀç ³»¿ëÀÇ Å©±â¸¦ °¡Á®¿Â´Ù.
			_info.strName = utf8string.GetString(reader.ReadBytes(_size));
			
			_size = reader.ReadInt16();
			_info.strText = utf8string.GetString(reader.ReadBytes(_size));
			
			// Only the row with index 11 scales its maximum by 10000, so a stored 5 becomes 50000;
			// every other row keeps the value as read. This multiplication is unchecked by
			// default, so a stored value above 214748 would wrap.
			if (_info.nIndex == 11)
				_info.nRewardConditionCountMax =  reader.ReadInt32()*10000;
			else
				_info.nRewardConditionCountMax = reader.ReadInt32();
			
			vAchievementInfo.Add(_info);
			
			// An entry is added only when the row's index equals the number already stored, which
			// requires indices to start at 0 and rise by one. For rows indexed 0, 0, 1, 1, 2,
			// entries are added at the first 0 (count 0), the first 1 (count 1) and the 2 (count
			// 2); later rows with the same index are skipped, so the first row of each index
			// supplies the progress entry and Add never meets a duplicate key.
			if (m_vAchievementData.Count == _info.nIndex)
			{
				// A separate AchievementInfo holds the progress, starting nRewardConditionCount at
				// 0 and copying the other fields from the row just read.
				DefineStruct.AchievementInfo _data = new DefineStruct.AchievementInfo();
				_data.nIndex = _info.nIndex;
				_data.eRewardType = _info.eRewardType;
				_data.eType = _info.eType;
				_data.nOrder = _info.nOrder;
				_data.nRewardCount = _info.nRewardCount;
				_data.strName = _info.strName;
				_data.strText = _info.strText;
				_data.nRewardConditionCount = 0;
				_data.nRewardConditionCountMax = _info.nRewardConditionCountMax;
				
				m_vAchievementData.Add((DefineEnum.AchievementConditionType)_data.nIndex,_data);
			}
		}
		
		reader.Close();
	}
	
	/// <summary>
	/// Record layout of Data/Title: index, needed achievement count, then a length-prefixed text,
	/// appended to vAchievementTitleInfo.
	/// </summary>
	public void ReadAchievementTitleData()
	{
		TextAsset asset = Resources.Load("Data/Title") as TextAsset;
		
		System.IO.BinaryReader reader = new System.IO.BinaryReader(new System.IO.MemoryStream(asset.bytes));
		
		int nCount = reader.ReadInt32();
		UTF8Encoding utf8string = new UTF8Encoding(true);
		
		for (int i = 0; i < nCount; ++i)
		{
			DefineStruct.AchievementTitleInfo _info = new DefineStruct.AchievementTitleInfo();
			_info.nIndex = reader.ReadInt32();
			_info.nNeedAchievementCount = reader.ReadInt32();
			
			short _size;
			_size = reader.ReadInt16();//ÇöÀç ³»¿ëÀÇ Å©±â¸¦ °¡Á®¿Â´Ù.
			_info.strText = utf8string.GetString(reader.ReadBytes(_size));

			vAchievementTitleInfo.Add(_info);
		}
		
		reader.Close();
	}
	
	/// <summary>
	/// Reads Data/Map_Change into vStoryInfo. Each record has index, five wanted indices, wanted
	/// max count, bonus gold, scenario index, four length-prefixed strings (title, text, quest
	/// text, progression) and a portrait number, and every entry starts with bCompleteFlag false.
	/// </summary>
	public void ReadStoryData()
	{
		TextAsset asset = Resources.Load("Data/Map_Change") as TextAsset;
		
		System.IO.BinaryReader reader = new System.IO.BinaryReader(new System.IO.MemoryStream(asset.bytes));
		
		int nCount = reader.ReadInt32();
		UTF8Encoding utf8string = new UTF8Encoding(true);
		
		for (int i = 0; i < nCount; ++i)
		{
			DefineStruct.StoryInfo _info = new DefineStruct.StoryInfo();
			_info.nIndex = reader.ReadInt32();
			// The five reads below fill a new five-slot array in file order, so each record always
			// has exactly five wanted indices.
			_info.nWantedIndex = new int[5];
			_info.nWantedIndex[0] = reader.ReadInt32();
			_info.nWantedIndex[1] = reader.ReadInt32();
			_info.nWantedIndex[2] = reader.ReadInt32();
			_info.nWantedIndex[3] = reader.ReadInt32();
			_info.nWantedIndex[4] = reader.ReadInt32();
			
			_info.nWantedMaxCount = reader.ReadInt32();
			_info.nBonusGold =reader.ReadInt32();
			
			_info.nScenarioIndex = reader.ReadInt32();
			
			_info.bCompleteFlag = false;
			
			short _size;
			_size = reader.ReadInt16();//ÇöÀç ³»¿ëÀÇ Å©±â¸¦ °¡Á®¿Â´Ù.
			_info.strTitleText = utf8string.GetString(reader.ReadBytes(_size));
			
			_size = reader.ReadInt16();
			_info.strText = utf8string.GetString(reader.ReadBytes(_size));
			
			_size = reader.ReadInt16();
			_info.strQuestText = utf8string.GetString(reader.ReadBytes(_size));
			
			_size = reader.ReadInt16();
			_info.strProgression = utf8string.GetString(reader.ReadBytes(_size));
			
			_info.nPortrait = reader.ReadInt32();
			
			vStoryInfo.Add(_info);
		}
		
		reader.Close();
	}
	
	/// <summary>
	/// Reads Data/Skill_Des into vHeroSkillInfo and, for each record, adds a HeroSkillData carrying
	/// only the skill index to m_vHeroSkillData, so both lists grow together in file order.
	/// </summary>
	public void ReadSkillData()
	{
		TextAsset asset = Resources.Load("Data/Skill_Des") as TextAsset;
		
		System.IO.BinaryReader reader = new System.IO.BinaryReader(new System.IO.MemoryStream(asset.bytes));
		
		int nCount = reader.ReadInt32();
		UTF8Encoding utf8string = new UTF8Encoding(true);
		
		for (int i = 0; i < nCount; ++i)
		{
			DefineStruct.HeroSkillInfo _info = new DefineStruct.HeroSkillInfo();
			_info.nSkillIndex = reader.ReadInt32();
			
			short _size;
			_size = reader.ReadInt16();//ÇöÀç ³»¿ëÀÇ Å©±â¸¦ °¡Á®¿Â´Ù.
			_info.strSkillName = utf8string.GetString(reader.ReadBytes(_size));
			
			_size = reader.ReadInt16();//ÇöÀç ³»¿ëÀÇ Å©±â¸¦ °¡Á®¿Â´Ù.
			_info.strSkillText = utf8string.GetString(reader.ReadBytes(_size));
			
			_size = reader.ReadInt16();
			_info.strSkillNextText = utf8string.GetString(reader.ReadBytes(_size));
			
			// The skill type Int32 sits between the third and fourth strings, so fields must be
			// read in this order.
			_info.nSkillType = reader.ReadInt32();
			
			_size = reader.ReadInt16();
			_info.strSkillUnlockText = utf8string.GetString(reader.ReadBytes(_size));
			
			_info.nSkillUnlockType = reader.ReadInt32();
			_info.nSkillUnlockCondition = reader.ReadInt32();
			vHeroSkillInfo.Add(_info);
			
			DefineStruct.HeroSkillData _data = new DefineStruct.HeroSkillData();
			_data.nIndex = _info.nSkillIndex;
			m_vHeroSkillData.Add(_data);
		}
		
		reader.Close();
	}
	
	/// <summary>
	/// Reads Data/Skill_Upgrade into vHeroSkillUpgradeInfo, one row per skill and level.
	/// </summary>
	public void ReadSkillUpgradeData()
	{
		TextAsset asset = Resources.Load("Data/Skill_Upgrade") as TextAsset;
		
		System.IO.BinaryReader reader = new System.IO.BinaryReader(new System.IO.MemoryStream(asset.bytes));
		
		int nCount = reader.ReadInt32();
		
		for (int i = 0; i < nCount; ++i)
		{
			DefineStruct.HeroSkillUpgradeInfo _info = new DefineStruct.HeroSkillUpgradeInfo();
			_info.nIndex = reader.ReadInt32();
			_info.nSkillIndex = reader.ReadInt32();
			_info.nSkillLevel = reader.ReadInt32();
			_info.nSkillUpCost = reader.ReadInt32();
			// Ability is stored as an integer in thousandths: a stored 1500 becomes 1.5f.
			_info.nSkillAbility = reader.ReadInt32()*0.001f;
			_info.nSkillCoolTime = reader.ReadInt32();
			
			// Overwritten on every row, so after loading it holds the level of the last row read
			// for each skill index; it is the top level only if each skill's rows are ordered by
			// ascending level.
			SkillUpgradeMax[_info.nSkillIndex] = _info.nSkillLevel;
			
			vHeroSkillUpgradeInfo.Add(_info);
		}
		
		reader.Close();
	}
	
	/// <summary>
	/// Record layout of Data/Item: index, then length-prefixed name and text; each record is added
	/// to both vDropItemInfo and m_vHeroItemData.
	/// </summary>
	public void ReadDropItemData()
	{
		TextAsset asset = Resources.Load("Data/Item") as TextAsset;
		
		System.IO.BinaryReader reader = new System.IO.BinaryReader(new System.IO.MemoryStream(asset.bytes));
		
		int nCount = reader.ReadInt32();
		UTF8Encoding utf8string = new UTF8Encoding(true);
		
		for (int i = 0; i < nCount; ++i)
		{
			DefineStruct.DropItemInfo _info = new DefineStruct.DropItemInfo();
			_info.nIndex = reader.ReadInt32();
			
			short _size;
			
			_size = reader.ReadInt16();//ÇöÀç ³»¿ëÀÇ Å©±â¸¦ °¡Á®¿Â´Ù.
			_info.strItemName = utf8string.GetString(reader.ReadBytes(_size));
			
			_size = reader.ReadInt16();
			_info.strItemText = utf8string.GetString(reader.ReadBytes(_size));
			
			vDropItemInfo.Add(_info);
			m_vHeroItemData.Add(_info);
		}
		
		reader.Close();
	}
	
	/// <summary>
	/// Reads Data/Store_Cash into vStoreCashInfo. The iOS and Android US prices are stored in
	/// thousandths (a stored 1990 becomes 1.99f), while nPriceToAndroid is kept as the integer
	/// read.
	/// </summary>
	public void ReadStoreCash()
	{
		TextAsset asset = Resources.Load("Data/Store_Cash") as TextAsset;
		
		System.IO.BinaryReader reader = new System.IO.BinaryReader(new System.IO.MemoryStream(asset.bytes));
		
		int nCount = reader.ReadInt32();
		
		for (int i = 0; i < nCount; ++i)
		{
			DefineStruct.StoreCashInfo _info = new DefineStruct.StoreCashInfo();
			_info.nIndex = reader.ReadInt32();
			_info.nCashBase = reader.ReadInt32();
			_info.nRewardMagicStone = reader.ReadInt32();
			_info.nBonusMagicStone= reader.ReadInt32();
			_info.fPriceToiOS= reader.ReadInt32()*0.001f;
			_info.nPriceToAndroid= reader.ReadInt32();
			_info.fPriceToAndroidUS = reader.ReadInt32()*0.001f;
			vStoreCashInfo.Add(_info);
		}
		
		reader.Close();
	}
	
	/// <summary>
	/// Record layout of Data/Store_Buff: index, BuffBuyType as an Int32, price, time, then
	/// length-prefixed name and text.
	/// </summary>
	public void ReadStoreBuff()
	{
		TextAsset asset = Resources.Load("Data/Store_Buff") as TextAsset;
		
		System.IO.BinaryReader reader = new System.IO.BinaryReader(new System.IO.MemoryStream(asset.bytes));
		
		int nCount = reader.ReadInt32();
		UTF8Encoding utf8string = new UTF8Encoding(true);
		
		for (int i = 0; i < nCount; ++i)
		{
			DefineStruct.StoreBuffInfo _info = new DefineStruct.StoreBuffInfo();
			_info.nIndex = reader.ReadInt32();
			_info.nType = (DefineEnum.BuffBuyType)reader.ReadInt32();
			_info.nPrice = reader.ReadInt32();
			_info.nTime= reader.ReadInt32();
			
			short _size;
			_size = reader.ReadInt16();//ÇöÀç ³»¿ëÀÇ Å©±â¸¦ °¡Á®¿Â´Ù.
			_info.strBuffName = utf8string.GetString(reader.ReadBytes(_size));
		
			_size = reader.ReadInt16();
			_info.strBuffText = utf8string.GetString(reader.ReadBytes(_size));
			vStoreBuffInfo.Add(_info);
		}
		
		reader.Close();
	}
	
	/// <summary>
	/// Reads Data/Fairy and splits fairies by type: Attaker rows go to vAttackerFairyInfo and rows
	/// of any other type go to vHealerFairyInfo.
	/// </summary>
	public void ReadFairyData()
	{
		TextAsset asset = Resources.Load("Data/Fairy") as TextAsset;
		
		System.IO.BinaryReader reader = new System.IO.BinaryReader(new System.IO.MemoryStream(asset.bytes));
		
		int nCount = reader.ReadInt32();
		UTF8Encoding utf8string = new UTF8Encoding(true);
		
		for (int i = 0; i < nCount; ++i)
		{
			DefineStruct.FairyInfo _info = new DefineStruct.FairyInfo();
			_info.nIndex = reader.ReadInt32();
			_info.nFairyType = (DefineEnum.FairyType)reader.ReadInt32();
			_info.nFairyIndex = reader.ReadInt32();
			_info.nFairySkillType = reader.ReadInt32();
			
			short _size;
			_size = reader.ReadInt16();
			_info.strName = utf8string.GetString(reader.ReadBytes(_size));
			
			_size = reader.ReadInt16();
			_info.strSkillComment = utf8string.GetString(reader.ReadBytes(_size));
			_info.nFairyPrice = reader.ReadInt32();
			
			// Only fairies whose nFairyIndex is 0 start in the Use state; the others keep the
			// default value of ePurchaseState.
			if (_info.nFairyIndex == 0)
			{
				_info.ePurchaseState = DefineEnum.FairyState.Use;
			}
			
			if (_info.nFairyType == DefineEnum.FairyType.Attaker)
			{
				vAttackerFairyInfo.Add(_info);
			}
			else
			{
				vHealerFairyInfo.Add(_info);
			}
		}
		
		reader.Close();
	}
	
	/// <summary>
	/// Record layout of Data/PlayReward: index, play time, PlayRewardType as an Int32, then reward
	/// count, appended to m_vPlayRewardData in file order.
	/// </summary>
	public void ReadPlayRewardData()
	{
		TextAsset asset = Resources.Load("Data/PlayReward") as TextAsset;
		
		System.IO.BinaryReader reader = new System.IO.BinaryReader(new System.IO.MemoryStream(asset.bytes));
		
		int nCount = reader.ReadInt32();
		
		for (int i = 0; i < nCount; ++i)
		{
			DefineStruct.PlayRewardData _info = new DefineStruct.PlayRewardData();
			_info.nIndex = reader.ReadInt32();
			_info.nPlayTime = reader.ReadInt32();
			_info.eRewardType = (DefineEnum.PlayRewardType)reader.ReadInt32();
			_info.nRewardCount = reader.ReadInt32();
			m_vPlayRewardData.Add(_info);
		}
		
		reader.Close();
	}
}
