/*
 * Turns the logging enums into the lowercase text keys sent with log events. Each Get overload is
 * picked by the enum type of its argument. Every one returns string.Empty for a value its switch
 * does not list, including an integer cast to the enum. GetApi takes the same LogValues as
 * Get(LogValues) but returns a coarser group name instead of the specific key.
 */
using UnityEngine;

public class LogStringHelper {
	/// <summary>
	/// Category names mostly follow the enum spelling, but ERROR_REPORT gives "error" and NO_ADS
	/// gives "no_more_ads".
	/// </summary>
	public static string Get( LogEventCategory category )
	{
		switch ( category )
		{
		case LogEventCategory.BUFF: return "buff";
		case LogEventCategory.DEAD: return "dead";
		case LogEventCategory.GEM: return "gem";
		case LogEventCategory.PLAY_REWARD : return "play_reward";
		case LogEventCategory.NO_ADS : return "no_more_ads";
		case LogEventCategory.COUPON : return "coupon";
		case LogEventCategory.ERROR_REPORT : return "error";
		}

		// Reached for any category the switch lacks, so the caller gets an empty string rather
		// than an exception.
		return string.Empty;
	}

	/// <summary>
	/// Item names differ from the detail names for the same buffs. BUFF_AUTOATTACK gives
	/// "buff_attack" here but "buff_auto_attack" from the LogEventDetail overload, so the enum type
	/// passed changes the text.
	/// </summary>
	public static string Get( LogEventItem item )
	{
		switch( item )
		{
		case LogEventItem.BUFF_AUTOATTACK: return "buff_attack";
		case LogEventItem.BUFF_AUTOHEAL: return "buff_heal";
		case LogEventItem.BUFF_AUTOSKILL: return "buff_skill";
		case LogEventItem.BUFF_GOLD2X: return "buff_gold";
		case LogEventItem.BUFF_SPEED2X: return "buff_speed";
		case LogEventItem.DEAD_WAVE: return "deadwave";
		case LogEventItem.MAGIC_CHEST_OPEN: return "magic_chest_open";
		case LogEventItem.PURCHASE_BUFF: return "purchase_buff";
		case LogEventItem.PURCHASE_EQUIMENT_MATERIAL: return "purchase_equipment_material";
		case LogEventItem.PURCHASE_EQUIPMENT: return "purchase_equipment";
		case LogEventItem.PURCHASE_FAIRY: return "purchase_fairy";
		case LogEventItem.PURCHASE_GOLD: return "purchase_gold";
		case LogEventItem.PURCHASE_POTION: return "purchase_potion";
		case LogEventItem.REVIVE: return "revive";
		// NONE yields "default" rather than an empty string, so an event with no item still
		// carries a non-empty name.
		case LogEventItem.NONE : return "default";
		// The two coupon outcomes carry no "coupon_" prefix, unlike the item names above, which
		// spell out their kind.
		case LogEventItem.COUPON_SUCCEED : return "succeed";
		case LogEventItem.COUPON_FAILED : return "failed";
		}

		return string.Empty;
	}

	/// <summary>
	/// Detail names keep the tier number for fairies, so FAIRY_HEAL_3 becomes "fairy_heal_3", while
	/// equipment materials drop the EQUIPMENT_ prefix and become "material_" plus the slot.
	/// </summary>
	public static string Get( LogEventDetail detail )
	{
		switch( detail )
		{
		case LogEventDetail.BUFF_AUTOATTACK: return "buff_auto_attack";
		case LogEventDetail.BUFF_AUTOHEAL: return "buff_auto_heal";
		case LogEventDetail.BUFF_AUTOSKILL: return "buff_auto_skill";
		case LogEventDetail.BUFF_GOLD2X: return "buff_gold_2x";
		case LogEventDetail.BUFF_SPEED2X: return "buff_speed_2x";
		case LogEventDetail.BUFF_PURCHASE_ADS: return "buff_purchase_ads";
		case LogEventDetail.BUFF_PURCHASE_GEM: return "buff_purchase_gem";
		case LogEventDetail.EQUIPMENT_MATERIAL_ARMOR: return "material_armor";
		case LogEventDetail.EQUIPMENT_MATERIAL_HELM: return "material_helm";
		case LogEventDetail.EQUIPMENT_MATERIAL_SHIELD: return "material_shield";
		case LogEventDetail.EQUIPMENT_MATERIAL_WEAPON: return "material_weapon";
		case LogEventDetail.FAIRY_ATTACK_1: return "fairy_attack_1";
		case LogEventDetail.FAIRY_ATTACK_2: return "fairy_attack_2";
		case LogEventDetail.FAIRY_ATTACK_3: return "fairy_attack_3";
		case LogEventDetail.FAIRY_ATTACK_4: return "fairy_attack_4";
		case LogEventDetail.FAIRY_ATTACK_5: return "fairy_attack_5";
		case LogEventDetail.FAIRY_HEAL_1: return "fairy_heal_1";
		case LogEventDetail.FAIRY_HEAL_2: return "fairy_heal_2";
		case LogEventDetail.FAIRY_HEAL_3: return "fairy_heal_3";
		case LogEventDetail.FAIRY_HEAL_4: return "fairy_heal_4";
		case LogEventDetail.FAIRY_HEAL_5: return "fairy_heal_5";
		}

		return string.Empty;
	}

	/// <summary>
	/// Short keys for tracked values. Character upgrades start with "char_up_", most skill upgrades
	/// with "skil_up_", equipment levels end in "_level", and GEM gives "gem_remain".
	/// </summary>
	public static string Get( LogValues item )
	{
		switch( item )
		{
		case LogValues.CHARACTER_UPGRADE_ATTACK: return "char_up_att";
		case LogValues.CHARACTER_UPGRADE_BREATH: return "char_up_brth";
		case LogValues.CHARACTER_UPGRADE_DEFENCE: return "char_up_def";
		case LogValues.CHARACTER_UPGRADE_HEAL: return "char_up_heal";
		case LogValues.CHARACTER_UPGRADE_HP: return "char_up_hp";
		case LogValues.CHARACTER_UPGRADE_CRITICAL: return "char_up_crit";
		case LogValues.MAX_WAVE: return "max_wave";
		case LogValues.SKILL_UPGRADE_AOE: return "skil_up_aoe";
		case LogValues.SKILL_UPGRADE_ATTACKSPEED: return "skil_up_attspeed";
		case LogValues.SKILL_UPGRADE_BREATH: return "skil_up_brth";
		case LogValues.SKILL_UPGRADE_CRITICAL_DAMAGE: return "skll_up_critdmg";
		case LogValues.SKILL_UPGRADE_CRITICAL_RATE: return "skil_up_critrate";
		case LogValues.SKILL_UPGRADE_DAMAGE: return "skil_up_dmg";
		case LogValues.SKILL_UPGRADE_DEFENCE: return "skil_up_def";
		case LogValues.SKILL_UPGRADE_FREEZE: return "skil_up_frz";
		case LogValues.SKILL_UPGRADE_GOLD: return "skil_up_gold";
		case LogValues.SKILL_UPGRADE_SMASH: return "skil_up_smash";
		case LogValues.GEM: return "gem_remain";
		case LogValues.EQUIPMENT_WEAPON_LEVEL: return "weapon_level";
		case LogValues.EQUIPMENT_SHIELD_LEVEL: return "shield_level";
		case LogValues.EQUIPMENT_ARMOR_LEVEL: return "armor_level";
		case LogValues.EQUIPMENT_HELM_LEVEL: return "helm_level";
		}

		return string.Empty;
	}

	/// <summary>
	/// Groups each LogValues into one of five names. The six character upgrades give "char", the
	/// ten skill upgrades "skill", the four equipment levels "equip", MAX_WAVE "wave" and GEM
	/// "gem". For example, SKILL_UPGRADE_FREEZE gives "skill" here and "skil_up_frz" from Get, so
	/// the two calls on one value return its group and its own key.
	/// </summary>
	public static string GetApi( LogValues item )
	{
		switch( item )
		{
		case LogValues.CHARACTER_UPGRADE_ATTACK: return "char";
		case LogValues.CHARACTER_UPGRADE_BREATH: return "char";
		case LogValues.CHARACTER_UPGRADE_DEFENCE: return "char";
		case LogValues.CHARACTER_UPGRADE_HEAL: return "char";
		case LogValues.CHARACTER_UPGRADE_HP: return "char";
		case LogValues.CHARACTER_UPGRADE_CRITICAL: return "char";
		case LogValues.MAX_WAVE: return "wave";
		case LogValues.SKILL_UPGRADE_AOE: return "skill";
		case LogValues.SKILL_UPGRADE_ATTACKSPEED: return "skill";
		case LogValues.SKILL_UPGRADE_BREATH: return "skill";
		case LogValues.SKILL_UPGRADE_CRITICAL_DAMAGE: return "skill";
		case LogValues.SKILL_UPGRADE_CRITICAL_RATE: return "skill";
		case LogValues.SKILL_UPGRADE_DAMAGE: return "skill";
		case LogValues.SKILL_UPGRADE_DEFENCE: return "skill";
		case LogValues.SKILL_UPGRADE_FREEZE: return "skill";
		case LogValues.SKILL_UPGRADE_GOLD: return "skill";
		case LogValues.SKILL_UPGRADE_SMASH: return "skill";
		case LogValues.GEM: return "gem";
		case LogValues.EQUIPMENT_WEAPON_LEVEL: return "equip";
		case LogValues.EQUIPMENT_SHIELD_LEVEL: return "equip";
		case LogValues.EQUIPMENT_ARMOR_LEVEL: return "equip";
		case LogValues.EQUIPMENT_HELM_LEVEL: return "equip";
		}

		// A LogValues member without a case here returns string.Empty, just as Get does for an
		// unlisted value.
		return string.Empty;
	}
}
