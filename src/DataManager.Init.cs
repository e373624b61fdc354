/*
 * Sets up and resets DataManager game state: it creates the SecValue holders for counters,
 * currency and timers, prepares per-wave monster and gold data when a round starts, grows the
 * monster stat table in blocks of 170 entries, and derives hero stats from levels, runes and
 * equipment. GameResetDataInit calls NextLevelMonsterStatDataSetting before it indexes
 * vMonsterStat by block, so the block it reads exists. DataAllReset clears nearly all runtime data
 * and pre-instantiates the inactive coin and missile pools. The Get*Coin and Get*Missile methods
 * then hand those pooled objects out in a ring, using wrap limits that must match the pool sizes.
 */
using HDModel;
using AlleLia;
using UnityEngine;
using System.Security.Cryptography;
using GUIAnimator;
using UnityEngine.UI;

public partial class DataManager : MonoBehaviour {

	// Use this for initialization
	private void SecValueInitialize()
	{
		// Each holder is created and then given its starting value on the following line;
		// fLocalTime and fTotalPlayTime get no starting value here.
		fLocalTime = new SecValueFloat ();
		
		fTotalPlayTime = new SecValueFloat();
		
		fPlayRewardTime = new SecValueFloat();
		PlayRewardTime = 0;

		// Wave counters start at 1, not 0, because the wave math in GameResetDataInit subtracts 1
		// before dividing by 1000; wave 1 therefore falls in block 0.
		nNowWave = new SecValueInt32 (5);
		m_nNowWave = 1;
		
		nLastPlayWave = new SecValueInt32 (5);
		m_nLastPlayWave = 1;
		
		nMonsterKillScore = new SecValueInt32 (5);
		m_nMonsterKillScore = 0;
		
		nMonsterCreatedIndex = new SecValueInt32(5);
		m_nMonsterCreatedIndex = 0;
		
		nMonsterAddCreatedCount = new SecValueInt32(5);
		m_nMonsterAddCreatedCount = 0;
		
		nWaveInMaxMonsterCount = new SecValueInt32(5);
		m_nWaveInMaxMonsterCount = 0;
		
		nWaveinDieMonsterCount = new SecValueInt32(5);
		m_nWaveinDieMonsterCount = 0;
		
		nWaveInMaxGoldCount = new SecValueInt32(5);
		m_nWaveInMaxGoldCount = 0;
		
		nWaveInMinGoldCount = new SecValueInt32(5);
		m_nWaveInMinGoldCount = 0;
		
		nDeathAfterLiveCount = new SecValueInt32(5);
		m_nDeathAfterLiveCount = 0;
		
		nTouchHealCount = new SecValueInt32(5);
		m_nTouchHealCount = 0;
		
		nDeathCount = new SecValueInt32(5);
		m_nDeathCount = 0;
		
		nSkillUseCount = new SecValueInt32(5);
		m_nSkillUseCount = 0;
		
		nCharacterUpgradeCount = new SecValueInt32(5);
		m_nCharacterUpgradeCount = 0;
		
		nSkillUpgradeCount = new SecValueInt32(5);
		m_nSkillUpgradeCount = 0;
		
		nMonsterKillCount = new SecValueInt32(5);
		m_nMonsterKillCount = 0;
		
		nGetItemCount = new SecValueInt32(5);
		m_nGetItemCount = 0;
		
		nTreasureBoxGetCount = new SecValueInt32(5);
		m_nTreasureBoxGetCount = 0;
		
		nWatchAdCount = new SecValueInt32(5);
		m_nWatchAdCount = 0;
		
		nEquipmentUpgradeCount = new SecValueInt32(5);
		m_nEquipmentUpgradeCount = 0;
		
		nAchievementCompleteCount = new SecValueInt32(5);
		m_nAchievementCompleteCount = 0;

		fStoryGoldBonus = new SecValueFloat ();
		m_fStoryGoldBonus = 0;
		
		fGameSpeed = new SecValueFloat();
		// The game speed and its backup both start at 1.2.
		GameSpeed = 1.2f;
		
		fGameSpeedBackup = new SecValueFloat();
		GameSpeedBackup = 1.2f;

		nPosionUseMagicGold = new SecValueInt32 (5);
		// The round resets in GameResetDataInit also set 3 here, but DataAllReset sets this value
		// to 0.
		PosionUseMagicGold = 3;

		nBossTicket = new SecValueInt32 (5);
		BossTicket = 0;

		nBossStageStep = new SecValueInt32 (5);
		BossStageStep = 0;

		// The boss score and gold use 64-bit holders, while most counters here use 32-bit ones.
		nBossStageScore = new SecValueInt64 (5);
		BossStageScore = 0;

		nHeroAttLevel = new SecValueInt32(5);
		// The hero stat levels start at 0 here, but DataAllReset sets each of them to 1.
		m_nHeroAttLevel = 0;
		
		nHeroSwordLevel = new SecValueInt32(5);
		m_nHeroSwordLevel = 0;
		
		nHeroHpLevel = new SecValueInt32(5);
		m_nHeroHpLevel = 0;
		
		nHeroDefLevel = new SecValueInt32(5);
		m_nHeroDefLevel = 0;
		
		nHeroCriticalLevel = new SecValueInt32(5);
		m_nHeroCriticalLevel = 0;
		
		nHeroRecoveryLevel = new SecValueInt32(5);
		m_nHeroRecoveryLevel = 0;
		
		nGold = new SecValueInt64(5);
		m_nGold = 0;
		
		nMagicStone = new SecValueInt32(5);
		m_nMagicStone = 0;
		
		// The total level starts at 1; GameResetDataInit later recomputes it as CeilToInt(wave /
		// 1000).
		nTotalLevel = new SecValueInt32(5);
		m_nTotalLevel = 1;
		
		nAccGold = new SecValueInt64(5);
		m_nAccGold = 0;
		
		nAccMagicStone = new SecValueInt32(5);
		m_nAccMagicStone = 0;
		
		nBuyAccMagicStone = new SecValueInt32(5);
		m_nBuyAccMagicStone = 0;
		
		nFreeRevivalCount = new SecValueInt32(5);
		m_nFreeRevivalCount = 0;
		
		nCreateTicketTime = new SecValueFloat();
		CreateTicketTime = 0.0f;

		nCreateWeaponEquipTime = new SecValueFloat();
		CreateWeaponEquipTime = 0.0f;

		nCreateArmorEquipTime = new SecValueFloat();
		CreateArmorEquipTime = 0.0f;

		nCreateShieldEquipTime = new SecValueFloat();
		CreateShieldEquipTime = 0.0f;

		nCreateHelmetEquipTime = new SecValueFloat();
		CreateHelmetEquipTime = 0.0f;

		// fFairyAttacker and fFairyHeal must already be allocated, since only their slots are
		// filled here; every slot gets a fresh holder set to 0.
		for (int ii = 0; ii < fFairyAttacker.Length; ii++) {			
			fFairyAttacker[ii] = new SecValueFloat ();
			fFairyAttacker[ii].Value = 0;
		}
		
		for (int ii2 = 0; ii2 < fFairyHeal.Length; ii2++) {			
			fFairyHeal[ii2] = new SecValueFloat ();
			fFairyHeal[ii2].Value = 0;
		}
	}

	void Start()
	{	
	}
	

	/// <summary>
	/// Each branch sets up a new wave for the current eGameMode; any mode other than Boss or Single
	/// leaves all state unchanged.
	/// </summary>
	public void GameResetDataInit(){
		switch (eGameMode) {
		// Boss mode zeroes the per-wave counters and the boss score and refills hero HP, but
		// builds no wave data.
		case DefineEnum.GameMode.Boss:
			NotSaveFlag = false;
			
			m_nMonsterCreatedIndex = 0;
			m_nWaveInMaxMonsterCount = 0;
			m_nWaveinDieMonsterCount =  0;
			m_nWaveInMaxGoldCount =  0;
			m_nWaveInMinGoldCount =  0;
			PosionUseMagicGold = 3;
			
			BossStageScore = 0;
			
			// realtimeSinceStartup is not affected by Time.timeScale, so the wave start time stays
			// on real time even when the game speed is changed.
			m_fWaveStartTime = Time.realtimeSinceStartup;
			
			HeroManager[0].AnimationPlayRun();
			HeroManager[0].Stat.CharacterState = DefineEnum.CharacterState.MOVE;
			
			// Live monsters are removed before the list is cleared, and null entries are skipped.
			for(int i=0; i<MonsterManager.Count; i++){
				if( MonsterManager[i] != null ){
					MonsterManager[i].DeleteObject();
				}
			}
			HeroManager[0].Stat.HP = HeroManager[0].Stat.HPMax;
			MonsterManager.Clear();
			MonsterAttackList.Clear();
			SetNewButtonActive(DefineEnum.GameNewButtonUIType.ACHIEVEMENT, GetIsPossibleAchievementReward());
			
			// The five monster depth slots are put back to fixed values each round.
			MonsterZlayer[0] = -0.2f;
			MonsterZlayer[1] = -0.1f;
			MonsterZlayer[2] = 0.3f;
			MonsterZlayer[3] = 0.4f;
			MonsterZlayer[4] = 0.5f;
			
			// For example, wave 1000 gives total level 1 and wave 1001 gives 2.
			m_nTotalLevel = Mathf.CeilToInt(m_nNowWave / 1000.0f);
			
			break;
		case DefineEnum.GameMode.Single:
			NotSaveFlag = false;
			
			m_nMonsterCreatedIndex = 0;
			m_nWaveInMaxMonsterCount = 0;
			m_nWaveinDieMonsterCount =  0;
			m_nWaveInMaxGoldCount =  0;
			m_nWaveInMinGoldCount =  0;
			PosionUseMagicGold = 3;
			
			m_fWaveStartTime = Time.realtimeSinceStartup;
			
			// The stat table is extended before the loop below indexes it by block. Its size comes
			// from m_nLastPlayWave, not m_nNowWave.
			NextLevelMonsterStatDataSetting();
			
			vGameWaveData.Clear();
			// Here the block number is zero-based: wave 1000 gives 0, and wave 1001 gives 1.
			int totalLevel = (m_nNowWave - 1) / 1000;
			for(int i=0; i<vWaveData.Count; i++){
				// The wave is matched within its block of 1000. For wave 1001, (1000 % 1000) = 0
				// matches the vWaveData entries whose nWave is 1. Each match adds one monster to
				// the wave and adds its gold range.
				if((vWaveData[i].nWave-1) == ((m_nNowWave - 1) % 1000)){
					DefineStruct.WaveData waveData = new DefineStruct.WaveData();
					waveData = vWaveData[i];
					vGameWaveData.Add(waveData);
					// The monster's stats come from the block for this total level. For example,
					// nMonsterIndex 3 at wave 2005 reads entry 3 + 2 * 170 = 343.
					m_nWaveInMaxGoldCount += vMonsterStat[waveData.nMonsterIndex + totalLevel * 170].nGoldMax;
					m_nWaveInMinGoldCount += vMonsterStat[waveData.nMonsterIndex + totalLevel * 170].nGoldMin;
					m_nWaveInMaxMonsterCount ++;
				}
			}
			
			HeroManager[0].AnimationPlayRun();
			HeroManager[0].Stat.CharacterState = DefineEnum.CharacterState.MOVE;
			
			for(int i=0; i<MonsterManager.Count; i++){
				if( MonsterManager[i] != null ){
					MonsterManager[i].DeleteObject();
				}
			}
			MonsterManager.Clear();
			MonsterAttackList.Clear();
			SetNewButtonActive(DefineEnum.GameNewButtonUIType.ACHIEVEMENT, GetIsPossibleAchievementReward());

			// The character badge shows when a stat upgrade is possible or when any rune can level
			// up; the loop stops at the first such rune.
			bool isRuneLeveupPossible = isUpgradePossible();
			for (int i = 0; i < (int)DefineEnum.RuneType.Max; ++i) {
				if (instance.isPossibleRuneLevelup ((DefineEnum.RuneType)i)) {
					isRuneLeveupPossible = true;
					break;
				}
			}
			// SetNewButtonActive can still keep these buttons hidden on early waves, whatever flag
			// is passed.
			SetNewButtonActive(DefineEnum.GameNewButtonUIType.CHARACTER,	isRuneLeveupPossible);
			SetNewButtonActive(DefineEnum.GameNewButtonUIType.SKILL,		isSkillUpgradePossible());
			SetNewButtonActive(DefineEnum.GameNewButtonUIType.EQUIPMENT,	isEquipUpgradePossible()); 
			SetNewButtonActive(DefineEnum.GameNewButtonUIType.STORY,		isStoryPossible());
			
			MonsterZlayer[0] = -0.2f;
			MonsterZlayer[1] = -0.1f;
			MonsterZlayer[2] = 0.3f;
			MonsterZlayer[3] = 0.4f;
			MonsterZlayer[4] = 0.5f;
			
			m_nTotalLevel = Mathf.CeilToInt(m_nNowWave / 1000.0f);
			
			break;
		}
		
	}

	/// <summary>
	/// Appends blocks of 170 stat entries until the table has one block per 1000 waves of
	/// m_nLastPlayWave. For example, a last wave of 2500 gives 3 blocks; a table of 170 entries has
	/// 1, so two blocks are added, filling indexes 170 to 509.
	/// </summary>
	public void NextLevelMonsterStatDataSetting(){
		int totalLevel = Mathf.CeilToInt(m_nLastPlayWave / 1000.0f);
		int monsterStatLevel = Mathf.CeilToInt( vMonsterStat.Count / 170.0f);
		
		if(totalLevel > monsterStatLevel){
			int stage = vMonsterStat.Count;
			// monsterStatLevel is not recomputed inside the loop; instead totalLevel drops by one
			// per appended block until the two are equal.
			while(totalLevel -  monsterStatLevel != 0 ){
				
				int index = vMonsterStat.Count;
				stage = index;
				// Most fields are copied from entry i of the first block. nHp and nDropItemCount
				// build on the entry just before (stage + i - 1), so they compound across blocks.
				// Gold grows with the absolute index stage + i.
				for(int i=0; i<170; i++ ){				
					DefineStruct.MonsterStat monsterStatData = new DefineStruct.MonsterStat();
					monsterStatData.nIndex = index + i;
					monsterStatData.eType = vMonsterStat[i].eType;
					// MonsterAttCalulate reads the last one or two entries of the table, so each
					// new attack value depends on the entry appended just before it.
					monsterStatData.nAtt = (int)MonsterAttCalulate(i);
					monsterStatData.AttRevisionValue = vMonsterStat[i].AttRevisionValue;
					monsterStatData.HpRevisionValue = vMonsterStat[i].HpRevisionValue;
					monsterStatData.fAttSpeed = vMonsterStat[i].fAttSpeed;
					monsterStatData.fCoolTime = vMonsterStat[i].fCoolTime;
					// HP is 5% above the entry before it. stage is this pass's starting count, so
					// a later pass grows on from the stage the pass before added.
					monsterStatData.nHp = (long)(vMonsterStat[stage + i - 1].nHp * 1.05f);  
					monsterStatData.nDef = vMonsterStat[i].nDef;
					monsterStatData.nCtp = vMonsterStat[i].nCtp;
					monsterStatData.nCt = vMonsterStat[i].nCt;
					monsterStatData.nDex = vMonsterStat[i].nDex;
					monsterStatData.nMove = vMonsterStat[i].nMove;
					monsterStatData.nMoveAniSpeed = vMonsterStat[i].nMoveAniSpeed;
					monsterStatData.nDropItemIndex = vMonsterStat[i].nDropItemIndex;
					// The drop count rises by one at each absolute index divisible by 4. For
					// example, index 172 adds 1 and index 173 adds 0.
					monsterStatData.nDropItemCount = vMonsterStat[stage + i - 1].nDropItemCount + ( ( (stage + i) % 4) == 0 ? 1 : 0) ;
					monsterStatData.nDropItemPercent = vMonsterStat[i].nDropItemPercent;				
					// Gold grows linearly with the absolute index. For example, index 200 gives 10
					// + 200 * CH.MonsterGoldMinAcc * GoldRevisionValue, truncated to int.
					monsterStatData.nGoldMin = (int)(10 + (stage + i) * CH.MonsterGoldMinAcc * vMonsterStat[i].GoldRevisionValue);
					monsterStatData.nGoldMax = (int)(50 + (stage + i) * CH.MonsterGoldMaxAcc * vMonsterStat[i].GoldRevisionValue);
					monsterStatData.nShowMin = vMonsterStat[i].nShowMin;
					monsterStatData.nShowMax = vMonsterStat[i].nShowMax;
					monsterStatData.fMonsterScale = vMonsterStat[i].fMonsterScale;
					monsterStatData.strMonsterName = vMonsterStat[i].strMonsterName;
					monsterStatData.strPrefabName= vMonsterStat[i].strPrefabName;
					monsterStatData.strPrefabSkinName= vMonsterStat[i].strPrefabSkinName;
					monsterStatData.strMissilePrefabName = vMonsterStat[i].strMissilePrefabName;
					monsterStatData.strComment = vMonsterStat[i].strComment;
					
					monsterStatData.strMonsterMent = vMonsterStat[i].strMonsterMent;
					monsterStatData.strHeroMent = vMonsterStat[i].strHeroMent;
					
					// Entries are added one at a time, so the next pass of the loop sees this
					// entry through both stage + i - 1 and Count - 1.
					vMonsterStat.Add(monsterStatData);
				}
				totalLevel--;
			}
		}
	}	
	
	/// <summary>
	/// Picks the attack growth by the entry's slot in a 17-step cycle (index % 17) and applies it
	/// to the attack of the table's last entry; slot 0 also reads the entry before that. The table
	/// therefore needs at least two entries. For example, index 22 gives slot 5, which uses
	/// MonsterAttackRepeatValue6_11.
	/// </summary>
	long MonsterAttCalulate(int index){
		switch(index % 17){			
		case 0://스테이지의 첫레트 몬스터는 라운드(공격력 반복주기)의 첫번째 몬스터에 대한 보정치(CH.MonsterAttackRepeatValue1)가 낮아진 상태로 전 스테이지와 위치가 비슷한 곳의 공격력을 빌려옴 
			return vMonsterStat[vMonsterStat.Count-1].nAtt - (long)(vMonsterStat[vMonsterStat.Count-2].nAtt * CH.MonsterAttackRepeatValue1);				
		case 5:		
		case 10:			
			return vMonsterStat[vMonsterStat.Count-1].nAtt + (long)(vMonsterStat[vMonsterStat.Count-1].nAtt * CH.MonsterAttackRepeatValue6_11);
		case 15:
		case 16:			
			return vMonsterStat[vMonsterStat.Count-1].nAtt + (long)(vMonsterStat[vMonsterStat.Count-1].nAtt * CH.MonsterAttackRepeatValue16_17);			
		default:			
			return vMonsterStat[vMonsterStat.Count-1].nAtt + (long)(vMonsterStat[vMonsterStat.Count-1].nAtt * CH.MonsterAttackRepeatValueOther);			
		}		
	}
	
	/// <summary>
	/// With refresh false, all stats are rebuilt and current HP is reset, unless the last result
	/// was a win. With refresh true, only HPMax is recomputed and current HP is left as it is.
	/// </summary>
	public void GameHeroDataInit(bool refresh = false){
		HeroObject heroObject = HeroManager[0];
		if (refresh == false) {
			heroObject.Stat.Att = GetHeroStatToLevel (DefineEnum.HeroStatType.Att);
			heroObject.Stat.SwordEnergyAtt = GetHeroStatToLevel (DefineEnum.HeroStatType.SwordAtt);
			heroObject.Stat.CoolTime = GetHeroAttTimeToLevel (DefineEnum.HeroStatType.AttCoolTime);
			heroObject.Stat.AttSpeed = GetHeroAttTimeToLevel (DefineEnum.HeroStatType.AttSpeed);
			heroObject.Stat.AttSpeed += GetRuneAbillityValue (DefineEnum.RuneType.Speed, 0);
		
			// After a win, the current HP and HPMax from the earlier round are kept.
			if (m_eGameResultType != DefineEnum.GameResultType.WIN) {
				heroObject.Stat.HP = GetHeroStatToLevel (DefineEnum.HeroStatType.Hp);
				heroObject.Stat.HPMax = heroObject.Stat.HP;
			}
		
			heroObject.Stat.Def = GetHeroStatToLevel (DefineEnum.HeroStatType.Def);
			heroObject.Stat.CriticalPercent = (float)GetHeroStatToLevel (DefineEnum.HeroStatType.CtPercent);
			heroObject.Stat.CriticalPercent += GetRuneAbillityValue (DefineEnum.RuneType.Critical, 0);
			heroObject.Stat.Dex = GetHeroStatToLevel (DefineEnum.HeroStatType.Dex);
			heroObject.Stat.Dex += GetRuneAbillityValue (DefineEnum.RuneType.Escape, 0);
			heroObject.Stat.Recovery = GetHeroStatToLevel (DefineEnum.HeroStatType.Heal);
		
			// Equipment abilities are read as a fraction added on top of the base stat; here slots
			// 0 to 3 serve attack, HP, defence and critical. For example, attack 1000 with an
			// ability of 0.25 becomes 1250.
			heroObject.Stat.Att += (long)(heroObject.Stat.Att * GetEquipAbility (0));
			if (m_eGameResultType != DefineEnum.GameResultType.WIN) {
				heroObject.Stat.HP += (long)(heroObject.Stat.HP * GetEquipAbility (1));
				heroObject.Stat.HPMax = heroObject.Stat.HP;
			}
			heroObject.Stat.Def += heroObject.Stat.Def * GetEquipAbility (2);
			// Critical is the base value plus the equipment ability, scaled by 0.01.
			heroObject.Stat.Critical = (GetHeroStatToLevel () + GetEquipAbility (3)) * 0.01f;
		
			heroObject.m_bPoisonFlag = false;

		}
		else{
			heroObject.Stat.Att = GetHeroStatToLevel (DefineEnum.HeroStatType.Att);
			heroObject.Stat.SwordEnergyAtt = GetHeroStatToLevel (DefineEnum.HeroStatType.SwordAtt);
			heroObject.Stat.CoolTime = GetHeroAttTimeToLevel (DefineEnum.HeroStatType.AttCoolTime);
			heroObject.Stat.AttSpeed = GetHeroAttTimeToLevel (DefineEnum.HeroStatType.AttSpeed);
			heroObject.Stat.AttSpeed += GetRuneAbillityValue (DefineEnum.RuneType.Speed, 0);

			heroObject.Stat.Def = GetHeroStatToLevel (DefineEnum.HeroStatType.Def);
			heroObject.Stat.CriticalPercent = (float)GetHeroStatToLevel (DefineEnum.HeroStatType.CtPercent);
			heroObject.Stat.CriticalPercent += GetRuneAbillityValue (DefineEnum.RuneType.Critical, 0);
			heroObject.Stat.Dex = GetHeroStatToLevel (DefineEnum.HeroStatType.Dex);
			heroObject.Stat.Dex += GetRuneAbillityValue (DefineEnum.RuneType.Escape, 0);
			heroObject.Stat.Recovery = GetHeroStatToLevel (DefineEnum.HeroStatType.Heal);
			
			heroObject.Stat.Att += (long)(heroObject.Stat.Att * GetEquipAbility (0));
			// HPMax is the base HP times (1 + the equipment HP ability), while the current HP
			// stays untouched.
			heroObject.Stat.HPMax = (long)(GetHeroStatToLevel (DefineEnum.HeroStatType.Hp) + GetHeroStatToLevel (DefineEnum.HeroStatType.Hp) * GetEquipAbility (1));
			heroObject.Stat.Def += heroObject.Stat.Def * GetEquipAbility (2);
			heroObject.Stat.Critical = (GetHeroStatToLevel () + GetEquipAbility (3)) * 0.01f;
		}

		// PerfectClearHP is 90% of HPMax, using integer division. For example, an HPMax of 1005
		// gives 1005 - 100 = 905.
		PerfectClearHP = HeroManager [0].Stat.HPMax - HeroManager [0].Stat.HPMax / 10;

		// Each equipment effect is switched on only when that slot's stored level is at least 280.
		heroObject.EquipmentEffect (DefineEnum.EquipmentType.Weapon, m_vEquipStorage [DefineEnum.EquipmentType.Weapon] >= 280);
		heroObject.EquipmentEffect (DefineEnum.EquipmentType.Armor, m_vEquipStorage [DefineEnum.EquipmentType.Armor] >= 280);
		heroObject.EquipmentEffect (DefineEnum.EquipmentType.Helmet, m_vEquipStorage [DefineEnum.EquipmentType.Helmet] >= 280);
		heroObject.EquipmentEffect (DefineEnum.EquipmentType.Shield, m_vEquipStorage [DefineEnum.EquipmentType.Shield] >= 280);
	}


	/// <summary>
	/// Label 0 shows gold, label 1 shows magic stone and label 2 shows the current wave.
	/// </summary>
	public void GameUICountLabelInit(){
		CountUILabel[0].text = string.Format (GoldFormat, m_nGold);
		CountUILabel[1].text = string.Format (GoldFormat, m_nMagicStone);
		CountUILabel[2].text = m_nNowWave.ToString();
	}
	
	public void SetNewButtonActive(DefineEnum.GameNewButtonUIType type, bool flag){
		// The index is bounds- and null-checked first. The button is then hidden and stays hidden
		// for CHARACTER, SKILL or EQUIPMENT while m_nLastPlayWave is below 3, 5 or 15. For
		// example, SKILL at wave 4 stays hidden even when flag is true.
		if( NewButtonObject.Length > (int) type && NewButtonObject[(int) type] != null){
			NewButtonObject[(int) type].SetActive(false);
			switch(type){
				case  DefineEnum.GameNewButtonUIType.CHARACTER :
					if(m_nLastPlayWave < 3){ 
						return;
					}
					break;
				case  DefineEnum.GameNewButtonUIType.SKILL :
					if(m_nLastPlayWave < 5){
						return;
					}
					break;
				case  DefineEnum.GameNewButtonUIType.EQUIPMENT :
					if( m_nLastPlayWave < 15){
						return;
					}
					break;
			}
			
			NewButtonObject[(int) type].SetActive(flag);
		}
	}
	
	
	#region Writting Data
	
	
	/// <summary>
	/// This is the number of monster entries GameResetDataInit put into vGameWaveData for the
	/// current wave.
	/// </summary>
	public int GetWaveMaxMonsterCount(){
		return vGameWaveData.Count;
	}
	
	#endregion
	
	#region Reading Data
	public void LocalDataRead(){	
		ReadHeroData();
		ReadMonsterData();
		ReadWaveData();
		ReadTipData();
		ReadCharacterUpgradeData();
		ReadEquipmentData();
		ReadHudleData();
		ReadStoryStepData();
		ReadPackageData();
		ReadGPAchievementData();
		ReadAchievementData();
		ReadAchievementTitleData();
		ReadStoryData();
		ReadSkillData();
		ReadSkillUpgradeData();
		ReadDropItemData();
		ReadStoreCash();
		ReadStoreBuff();
		ReadFairyData();
		ReadPlayRewardData();
		ReadRuneData();
		ReadSpecialMissionData();
		ReadBossMonsterData ();
		ReadFairyLevelData ();
	}
	#endregion
	
	#region Data Reset
	/// <summary>
	/// Most collections, counters, flags and callbacks go back to their defaults. New coin and
	/// missile pools are then instantiated, inactive.
	/// </summary>
	public void DataAllReset(){
		NotSaveFlag = false;
		
		m_nMonsterCreatedIndex = 0;
		m_nWaveInMaxMonsterCount = 0;
		m_nWaveinDieMonsterCount =  0;
		
		// The total level is set to 1 here and again further down in this method.
		m_eGameState = DefineEnum.GameState.NONE;
		m_nTotalLevel = 1;
		m_eGameResultType = DefineEnum.GameResultType.NONE;
		
		vGameWaveData.Clear();
		vCharacterUpgradeData.Clear();
		
		LocalTime = 0;
		TotalPlayTime = 0;
		
		m_nNowWave = 1;
		m_nLastPlayWave = 1;
		m_nMonsterKillScore = 0;
		
		m_nMonsterCreatedIndex = 0;
		m_nWaveInMaxMonsterCount = 0;
		m_nWaveinDieMonsterCount = 0;
		m_nWaveInMaxGoldCount = 0;
		m_nWaveInMinGoldCount = 0;
		m_fWaveStartTime = 0;
		
		vHeroStat.Clear();
		vMonsterStat.Clear();
		vWaveData.Clear();
		
		vCharacterUpgradeData.Clear();
		vEquipmentData.Clear();
		
		vAchievementInfo.Clear ();
		vAchievementTitleInfo.Clear();
		vGPAchievementInfo.Clear ();
		
		vStoryInfo.Clear ();
		vHeroSkillInfo.Clear ();
		vHeroSkillUpgradeInfo.Clear();
		vFairyTipInfo.Clear();
		vDropItemInfo.Clear();
		vStoreCashInfo.Clear ();
		vStoreBuffInfo.Clear();
		vHealerFairyInfo.Clear();
		vAttackerFairyInfo.Clear ();
		vHudleRewardInfo.Clear();
		vHudleRewardData.Clear ();
		vPackageProductInfo.Clear();
		vPackageProductData.Clear();
		
		vFairyLevelData.Clear ();
		vFairyLevelInfo.Clear ();
		
		m_vPlayRewardData.Clear();
		
		m_vItemObjectList.Clear();
		m_vRuneObjectList.Clear();
		m_vTicketObjectList.Clear();
		
		m_vRuneSpeedDataList.Clear();
		m_vRuneCriticalDataList.Clear();
		m_vRuneEscapeDataList.Clear();
		m_vRuneAttackDataList.Clear();
		m_vRuneHealDataList.Clear();
		m_vRuneInfoList.Clear();
		// One default RuneInfo is added per rune type so that lookups by type find an entry; the
		// Clear above keeps Add from throwing on a duplicate key.
		for (int i = 0; i < (int)DefineEnum.RuneType.Max; ++i) {
			DefineStruct.RuneInfo info = new DefineStruct.RuneInfo();
			m_vRuneInfoList.Add((DefineEnum.RuneType)i, info);
		}

		m_vSpecialMissionList.Clear();
		vWorldBossMonsterInfo.Clear ();
		vWorldBossStageData.Clear ();
		
		m_nGold = 0;
		m_nMagicStone = 0;

		m_nAccMagicStone = 0;
		
		m_nBuyAccMagicStone = 0;
		
		m_nFreeRevivalCount = 0;
		
		CreateTicketTime = 0;
		
		m_nTotalLevel = 1;
		
		MonsterAttackNumber = 0;
		MonsterAttackList.Clear();
		
		m_nHeroAttLevel = 1;
		m_nHeroSwordLevel = 1;
		m_nHeroHpLevel = 1;
		m_nHeroDefLevel = 1;
		m_nHeroCriticalLevel = 1;
		m_nHeroRecoveryLevel = 1;
		
		for(int ii=0; ii<(int)DefineEnum.EquipmentType.Max; ii++){
			m_vEquipStorage[(DefineEnum.EquipmentType)ii] = 0;
		}
		
		m_vAchievementData.Clear();
		m_vSpecialSkillItemList.Clear();
		// Every special skill item type starts with a false entry.
		for (int ii1 = 0; ii1 < (int)DefineEnum.SpecialSkillItemType.SpecialSkillItemTypeMax; ii1++) {
			m_vSpecialSkillItemList.Add ((DefineEnum.SpecialSkillItemType)ii1, false);
		}
		
		m_vStoryData.Clear();
		m_vMonsterDeathCountData.Clear ();
		m_vHeroSkillData.Clear ();
		m_vHeroItemData.Clear();	
		
		
		HDPopup.PopupManager.instance.PopupReset();
		
		m_nAchievementCompleteCount = 0;
		
		m_bStoryShowFlag = false;
		
		m_nAccGold = 0;
		
		SkillButtonRefreshCallback = null;
		WaveButtonCallback = null;
		SuperAttackSkillCallback = null;
		AchievementTitleCallback = null;
		SpecialMissionCallback = null;
		
		// The equipment purchase cost goes back to 10000.
		m_nBuyEquipCost = 10000;
		
		m_nDeathAfterLiveCount = 0;
		m_nTouchHealCount = 0;
		m_nDeathCount = 0;
		m_nSkillUseCount = 0;
		m_nCharacterUpgradeCount = 0;
		m_nSkillUpgradeCount = 0;
		m_nMonsterKillCount = 0;
		m_nGetItemCount = 0;
		m_nTreasureBoxGetCount = 0;
		m_nWatchAdCount = 0;
		m_nEquipmentUpgradeCount = 0;
		
		GameLoseTreasureBoxFlag = false;
		
		PlayRewardAllCompleteFlag = false;
		
		bReviewPopupCompleteFlag = false;
		
		nReviewPopupActiveCount = 0;
		
		
		// This loop uses the length of m_vStoreBuffActiveFlag to index m_vStoreBuffAddData, so the
		// add-data array must be at least as long.
		for(int ii=0; ii<m_vStoreBuffActiveFlag.Length; ii++){
			m_vStoreBuffAddData[ii] = 0;
			m_vStoreBuffActiveFlag[ii] = false;
		}
		
		ListManager.GetInstance().ClearList();
		
		m_bGamePause = false;
		
		for(int ii=0; ii<m_vStoreBuffData.Length; ii++){
			m_vStoreBuffData[ii].bUseFlag = false;
			m_vStoreBuffData[ii].fTime = 0;
		}
		
		for(int ii=0; ii<m_vStoreBuffAddData.Length; ii++){
			m_vStoreBuffAddData[ii] = 0;
		}
		
		for(int ii=0; ii<m_vStoreBuffActiveFlag.Length; ii++){
			m_vStoreBuffActiveFlag[ii] = false;
		}
		
		vCouponUseData.Clear();
		
		m_fFiaryTipOpenTime = 0;
		m_nFairyTipOrderIndex = 0;
		for(int ii=0; ii<FairyTipTime.Length; ii++){
			FairyTipTime[ii] = 0;
		}
		
		// DataAllReset sets this value to 0, unlike the value of 3 used at initialization and at
		// each round reset.
		PosionUseMagicGold = 0;
		
		PackagePopupActiveTimeCycle = 0;
		
		m_vStoryStepList.Clear();
		
		BuffPopupDepth = 7;
		
		LoadDataFileCompleteFlag = false;
		
		vBonusMissileStorage.Clear();
		vSwordMissile.Clear();
		
		// The pool sizes (30, 30, 5, 80, 80 and 50) must match the wrap limits in the getters
		// below; changing one without the other breaks the ring indexing.
		for (int i = 0; i < 30; i++) {
			GameObject missileObject = Instantiate (ResourceManager.GetInstance().BonusObject, new Vector3(0, 0), this.transform.rotation) as GameObject;
			missileObject.transform.parent = GM.CharacterParent.transform;
			missileObject.SetActive(false);
			vBonusMissileStorage.Add(missileObject.GetComponent<BonusMissile>());
		}
		
		for (int i = 0; i < 30; i++) {
			GameObject missileObject = Instantiate (ResourceManager.GetInstance().SwordObject, new Vector3(0, 0), this.transform.rotation) as GameObject;
			missileObject.transform.parent = GM.CharacterParent.transform;
			missileObject.SetActive(false);
			vSwordMissile.Add(missileObject.GetComponent<SwordEnegy>());
		}
		
		vSuperMissile.Clear();
		for (int i = 0; i < 5; i++) {
			GameObject missileObject = Instantiate (ResourceManager.GetInstance().SuperMissileObject, new Vector3(0, 0), this.transform.rotation) as GameObject;
			missileObject.transform.parent = GM.CharacterParent.transform;
			missileObject.SetActive(false);
			vSuperMissile.Add(missileObject.GetComponent<SuperMissile>());
		}
		
		
		// The getters increment before they read, so after this reset the first object handed out
		// is index 1 and index 0 comes last.
		BonusMissileNowIndex = 0;
		SwordMissileNowIndex = 0;
		SuperMissileNowIndex = 0;
		

		vCoinStorage.Clear();
		vBonusCoinStorage.Clear();
		vNGUICoinStorage.Clear();
		
		for (int i = 0; i < 80; i++) {
			GameObject coinObject = Instantiate (ResourceManager.GetInstance().GameCoinObject, new Vector3(0, 0), this.transform.rotation) as GameObject;
			coinObject.transform.parent = CoinParent;
			coinObject.SetActive(false);
			vCoinStorage.Add(coinObject);
			
			GameObject bonusObject = Instantiate (ResourceManager.GetInstance().GameBonusCoinObject, new Vector3(0, 0), this.transform.rotation) as GameObject;
			bonusObject.transform.parent = CoinParent;
			bonusObject.SetActive(false);
			vBonusCoinStorage.Add(bonusObject);
		}
		
		for (int i = 0; i < 50; i++) {
			GameObject coinObject = Instantiate (ResourceManager.GetInstance().NGUICoinObject, new Vector3(0, 0), this.transform.rotation) as GameObject;
			coinObject.transform.parent = GM.NGUICoinParent;
			coinObject.SetActive(false);
			vNGUICoinStorage.Add(coinObject);
		}
		
		CoinNowIndex = 0;
		BonusCoinNowIndex = 0;
		NGUICoinNowIndex = 0;

		nNowMissionIndex = 0;
		nNowMissionCompleteValue = 0;
	}
	
	//코인
	/// <summary>
	/// Gets the now coin.
	/// </summary>
	/// <returns>The now coin.</returns>
	public GameObject GetNowCoin(){
		// The index wraps from 79 to 0. The next slot is returned whether or not its coin is still
		// active.
		CoinNowIndex++;
		if( CoinNowIndex == 80 ){
			CoinNowIndex = 0;
		}
		
		return vCoinStorage[CoinNowIndex];
	}
	
	/// <summary>
	/// Gets the now bonus coin.
	/// </summary>
	/// <returns>The now bonus coin.</returns>
	public GameObject GetNowBonusCoin(){
		// This uses the same ring as GetNowCoin over the 80 bonus coins.
		BonusCoinNowIndex++;
		if(BonusCoinNowIndex == 80 ){
			BonusCoinNowIndex = 0;
		}
		
		return vBonusCoinStorage[BonusCoinNowIndex];
	}
	
	/// <summary>
	/// Gets the NGUI coin.
	/// </summary>
	/// <returns>The NGUI coin.</returns>
	public GameObject GetNGUICoin(){
		// The ring here covers the 50 NGUI coins.
		NGUICoinNowIndex++;
		if( NGUICoinNowIndex == 50){
			NGUICoinNowIndex = 0;
		}
		
		return vNGUICoinStorage[NGUICoinNowIndex];
	}
	
	
	/// <summary>
	/// All the coin got flag.
	/// </summary>
	/// <returns><c>true</c>, if coin got flag was alled, <c>false</c> otherwise.</returns>
	public bool AllCoinGotFlag(){
		// Returns true only when every one of the 80 regular and 80 bonus coins is inactive; NGUI
		// coins are not checked.
		for(int i = 0 ; i < 80; i++){
			if(vCoinStorage[i].activeSelf == true ||	vBonusCoinStorage[i].activeSelf == true)
				return false;
		}
		
		return true;
	}
	
	//미사일 //이펙트
	public BonusMissile GetNowBonusMissile(){
		// The ring covers 30 bonus missiles, and the next slot is returned whatever its state.
		BonusMissileNowIndex++;
		if(BonusMissileNowIndex == 30 ){
			BonusMissileNowIndex = 0;
		}
		
		return vBonusMissileStorage[BonusMissileNowIndex];
	}
	
	public SwordEnegy GetNowSwordMissile(){
		// The ring covers 30 sword missiles.
		SwordMissileNowIndex++;
		if(SwordMissileNowIndex == 30 ){
			SwordMissileNowIndex = 0;
		}
		
		return vSwordMissile[SwordMissileNowIndex];
	}
	
	public SuperMissile GetSuperMissile(){
		// The ring covers only 5 super missiles, so a slot comes round again after five calls.
		SuperMissileNowIndex++;
		if(SuperMissileNowIndex == 5 ){
			SuperMissileNowIndex = 0;
		}
		
		return vSuperMissile [SuperMissileNowIndex];
		
	}
	
	
	#endregion
}
