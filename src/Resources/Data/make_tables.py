#!/usr/bin/env python3
"""Writes every Data/*.bytes table in the exact layout its DataManager Read* method parses:
an Int32 row count, then per row little-endian Int32 fields and strings as an Int16 byte length
plus UTF-8 bytes. The values are plain ones chosen so the game runs over waves 1 to 3000
(one total level of 1000 waves, 100 story chapters and ten worlds, played three times over with
stronger monsters; 30 boss stages). Change a value and run `python3 src/Resources/Data/make_tables.py` again."""
import os
import struct

HERE = os.path.dirname(os.path.abspath(__file__))
TEXT = {}  # Data/Text: key -> English text, repeated for all seven languages


def i32(*values): return struct.pack('<%di' % len(values), *values)
def milli(x): return int(round(x * 1000))  # a field the code reads as Int32 * 0.001


def s(text):
    data = text.encode('utf-8')
    return struct.pack('<h', len(data)) + data


def key(name, text):  # a table string the game looks up in Data/Text
    TEXT.setdefault(name, text)
    return s(name)


def table(name, rows):
    with open(os.path.join(HERE, name + '.bytes'), 'wb') as f:
        f.write(i32(len(rows)) + b''.join(rows))


# Data/Hero: only row 0 is read; each stat level adds CommonHeader.HeroStat*Acc.
# index, level, att, sword att, att speed, cool time (s), hp, def, crit power (150 = x1.5),
# crit %, dodge %, heal per touch
table('Hero', [i32(0, 1, 20, 10, milli(1.0), milli(1.0), 300, 5, milli(150), 10, 5, 5)])

# Data/Hero_Upgrade: only row 0 is read; the cost of level L is value + (L - 1) * HeroUpgrade*Acc.
# index, att, sword, hp, def, crit power, heal
table('Hero_Upgrade', [i32(0, 100, 100, 100, 100, 50, 100)])

# Data/Monster: one block of 170, total level 1 (DataManager makes each later level's block from
# it); wave w fights monsters w - 1 .. w - 3, counted round the 170 (see Data/Wave).
KINDS = ['Slime', 'Bat', 'Goblin', 'Wolf', 'Skeleton', 'Orc', 'Ghost', 'Spider', 'Golem', 'Troll']


def monster(i):
    kind = i % len(KINDS)
    # index, type, att, att speed, cool time (s), hp, def, crit power %, crit %, dodge %, move
    # speed (a plain x1 factor), move animation speed, drop item (material 0..3), drop count,
    # drop %, gold min, gold max, shown from/to wave, scale
    return (i32(i, 0, 12 + 2 * i, milli(1.0), milli(1.5), int(30 * 1.05 ** i), i // 10, 150, 5, 0,
                milli(1.0), milli(1.0), i % 4, 1, 30, 5 + 2 * i, 10 + 4 * i, i + 1, i + 1, milli(1.0))
            + key('Monster_Name_%d' % kind, KINDS[kind]) + s('Monster%02d' % (kind + 1)) + s('default')
            + s('') + s('') + s('') + s('')
            # attack, hp and gold revision (x1)
            + i32(milli(1.0), milli(1.0), milli(1.0)))


table('Monster', [monster(i) for i in range(170)])

# Data/Wave: one row per monster, waves 1 to 1000 (the code plays wave w as table wave
# (w - 1) % 1000 + 1). In each world of 100 waves, wave w has 3 + (w - 1) % 100 // 10 monsters,
# 1.5 s apart; the last one of every 10th wave is strong (MonsterStrongType Good, Better on each
# 50th wave, Best on each 100th).
waves = []
for w in range(1, 1001):
    count = 3 + (w - 1) % 100 // 10
    for j in range(count):
        strong = 0
        if j == count - 1 and w % 10 == 0:
            strong = 3 if w % 100 == 0 else 2 if w % 50 == 0 else 1
        waves.append(i32(len(waves), w, max(0, w - 1 - j % 3) % 170, strong, milli(1.5 * j)))
table('Wave', waves)

# Data/Tip: one tip per FairyTipType, in its order.
TIPS = [('Equipment', 'Upgrade your equipment with materials.'),
        ('Achievement', 'Collect achievement rewards for magic stones.'),
        ('AttackLevelUp', 'Raise your attack to beat monsters faster.'),
        ('FairyAttackerLevelUp', 'Level up your attack fairy.'),
        ('HpLevelUp', 'More HP keeps you standing longer.'),
        ('DefLevelUp', 'Defence lowers the damage you take.'),
        ('DexLevelUp', 'Dodge makes monsters miss.'),
        ('FairyHealerLevelUp', 'Level up your heal fairy.'),
        ('Story', 'Hunt the wanted monsters to finish the story.'),
        ('SkillLevelUp', 'Upgrade your skills in the skill tab.'),
        ('TreasureOpen', 'Open the treasure box for gold.'),
        ('StoreVisit', 'Buffs in the store make play easier.')]
table('Tip', [i32(i) + key('FairyTip_' + name, text) for i, (name, text) in enumerate(TIPS)])

# Data/Equipment: 30 steps per EquipmentType; step 0 is worn at the start. Weapon/Armor/Shield
# ability is a percent of att/hp/def, Helmet's (x0.001) is added to crit power.
EQUIP = ['Sword', 'Armor', 'Shield', 'Helmet']
rows = []
for t, name in enumerate(EQUIP):
    for n in range(30):
        # index, type, step, grade, ability, sprite, material item, materials needed, strength step
        rows.append(i32(len(rows), t, n, n // 10 + 1, n * (5000 if t == 3 else 5))
                    + s('equip_%d_%02d' % (t, n)) + i32(t, 3 + 2 * n, n % 10 + 1)
                    + key('Equip_Name_%d' % t, name))
table('Equipment', rows)

# Data/Story: story scenes, two pictures each; scene c (0-based) belongs to chapter c.
# skipped Int32, scene, image, y position
table('Story', [i32(r, r // 2) + s('story_%02d_%d' % (r // 2 + 1, r % 2 + 1)) + i32(0)
                for r in range(200)])

# Data/Google_Achievement: Play Games ids 0-9 monster kills, 10-19 waves, 20-24 deaths,
# 25-34 play seconds, 35-44 equipment upgrades (DataManager.UpAddAchievementCount).
GOALS = ([50 * 2 ** n for n in range(10)] + [10 * n for n in range(1, 11)] + [1, 5, 10, 50, 100]
         + [600 * 2 ** n for n in range(10)] + [5 * 2 ** n for n in range(10)])
table('Google_Achievement', [i32(i, 0) + s('YOUR_ACHIEVEMENT_ID_%d' % i) + i32(goal)
                             for i, goal in enumerate(GOALS)])

# Data/Fairy_Upgrade: levels 1-5 of fairies 1-3 of each type. Healers come first: the save reader
# puts healer i at vFairyLevelInfo[i - 1] and attacker i at [i + 2].
# index, FairyType, fairy index, level, price, ability (percent)
table('Fairy_Upgrade', [i32(n, t, f, lv, 100 * lv, 10 * lv) for n, (t, f, lv) in enumerate(
    (t, f, lv) for t in (1, 0) for f in (1, 2, 3) for lv in range(1, 6))])

# Data/Achievement: three steps per AchievementConditionType (index = enum value), reward in
# magic stones. The code reads index 11's (GetTotalGold) maximum in units of 10000.
ACHIEVEMENTS = [('Scholar', 'Upgrade skills.', [1, 2, 3]),
                ('Stone Buyer', 'Buy magic stones.', [100, 500, 1000]),
                ('Veteran', 'Play for a while (seconds).', [300, 1800, 3600]),
                ('Achiever', 'Clear achievements.', [5, 10, 20]),
                ('Trainer', 'Upgrade the hero.', [10, 50, 100]),
                ('Fallen', 'Fall in battle.', [1, 10, 50]),
                ('Survivor', 'Recover from near death.', [1, 5, 20]),
                ('Collector', 'Pick up items.', [10, 50, 100]),
                ('Treasure Hunter', 'Open treasure boxes.', [1, 10, 30]),
                ('Smith', 'Upgrade equipment.', [1, 10, 30]),
                ('Hunter', 'Defeat monsters.', [50, 500, 2000]),
                ('Gold Hoarder', 'Collect gold.', [5, 20, 100]),  # x10000 gold
                ('Caster', 'Use skills.', [10, 100, 500]),
                ('Healer', 'Heal by touch.', [100, 1000, 5000]),
                ('Viewer', 'Watch ads.', [1, 5, 20]),
                ('Explorer', 'Clear waves.', [10, 30, 50])]
rows = []
for index, (name, text, maxima) in enumerate(ACHIEVEMENTS):
    for order, most in enumerate(maxima, 1):
        # skipped Int32, index, reward type (MAGICSTONE), type, order, reward, name, text, maximum
        rows.append(i32(len(rows), index, 0, 0, order, 5 * order) + key('Achievement_Name_%d' % index, name)
                    + key('Achievement_Text_%d' % index, text) + i32(most))
table('Achievement', rows)

# Data/Title: index, cleared achievements needed, title
TITLES = ['Beginner', 'Fighter', 'Knight', 'Hero', 'Legend']
table('Title', [i32(i, need) + key('Title_%d' % i, title)
                for i, (need, title) in enumerate(zip([0, 3, 10, 20, 40], TITLES))])

# Data/Map_Change: 100 chapters (the code reads chapter i % 100); chapter c covers waves
# 10c+1 .. 10c+10 (CommonHeader.StoryGap = 10); 10 kills of its wanted monsters (from its waves)
# finish it for a 5% gold bonus; its scene is c + 1 (0 = none).
rows = []
for c in range(100):
    wanted = [(10 * c + n) % 170 for n in (1, 3, 5, 7, 9)]
    rows.append(i32(c, *wanted) + i32(10, 5, c + 1)
                + key('Story_Title_%d' % c, 'Chapter %d' % (c + 1))
                + key('Story_Text_%d' % c, 'Monsters gather near waves %d to %d.' % (10 * c + 1, 10 * c + 10))
                + key('Story_Quest_%d' % c, 'Defeat 10 wanted monsters of waves %d to %d.' % (10 * c + 1, 10 * c + 10))
                + key('Story_Progress_%d' % c, 'Wanted monsters defeated')
                + i32(c % 3))
table('Map_Change', rows)

# Data/Skill_Des: one row per SkillType, unlocked by a HeroSkillUnlockType stat level.
STATS = ['Attack', 'Sword', 'HP', 'Defence', 'Critical', 'Recovery']
SKILLS = [('Power Up', 'Raises attack for a while.', 0, 5),
          ('Super Attack', 'A mighty blow to the front monster.', 1, 5),
          ('Quick Hands', 'Raises attack speed for a while.', 0, 10),
          ('Iron Wall', 'Raises defence for a while.', 3, 5),
          ('Sharp Edge', 'Raises critical damage for a while.', 4, 5),
          ('Keen Eye', 'Raises critical chance for a while.', 4, 10),
          ('Whirlwind', 'Hits every monster on the screen.', 0, 15),
          ('Frost', 'Freezes every monster on the screen.', 2, 10),
          ('Angry Sword', 'Sword energy hits harder for a while.', 1, 10),
          ('Golden Touch', 'Earn more gold for a while.', 5, 5)]
table('Skill_Des', [
    i32(i) + key('Skill_Name_%d' % i, name) + key('Skill_Text_%d' % i, text)
    + key('Skill_NextText_%d' % i, 'Upgrade to make it stronger.') + i32(i)
    + key('Skill_UnlockText_%d' % i, 'Opens at %s Lv.%d' % (STATS[stat], level)) + i32(stat, level)
    for i, (name, text, stat, level) in enumerate(SKILLS)])

# Data/Skill_Upgrade: levels 1-10 per skill; ability is x0.001, then percent for Power Up,
# Quick Hands, Sharp Edge, Keen Eye, Whirlwind (x att / 100) and Golden Touch, times for Super
# Attack, seconds for Frost, flat sword damage for Angry Sword (Iron Wall uses
# CommonHeader.SkillHeroDefUp). index, skill, level, cost, ability, cool time (s)
ABILITY = [(20, 5), (3, 0.5), (20, 5), (0, 0), (50, 10), (10, 2), (150, 20), (2, 0.2), (10, 5), (20, 5)]
COOL = [30, 60, 30, 30, 30, 30, 60, 45, 30, 60]
table('Skill_Upgrade', [
    i32(10 * i + lv - 1, i, lv, 200 * lv, milli(ABILITY[i][0] + ABILITY[i][1] * (lv - 1)), COOL[i])
    for i in range(10) for lv in range(1, 11)])

# Data/Item: the four equipment materials (EquipmentType order).
table('Item', [i32(i) + key('Item_Name_%d' % i, name + ' material')
               + key('Item_Text_%d' % i, 'Used to upgrade the %s.' % name.lower())
               for i, name in enumerate(EQUIP)])

# Data/Store_Cash: index (Purchaser.IAPProduct, CommonHeader.ShopCost), base stones, reward
# stones (base + bonus: what a purchase adds), bonus stones, iOS price (x0.001), Android price
# (won), Android US price (x0.001)
PACKS = [(100, 10, 0.99, 1200), (300, 40, 2.99, 3500), (500, 80, 4.99, 5900),
         (1000, 200, 9.99, 11000), (3000, 700, 29.99, 33000), (5000, 1500, 49.99, 55000)]
table('Store_Cash', [i32(i, base, base + bonus, bonus, milli(usd), won, milli(usd))
                     for i, (base, bonus, usd, won) in enumerate(PACKS)])

# Data/Store_Buff: rows 0-4 are bought with magic stones (BuffBuyType.Cash) and rows 5-9 with an
# ad (BuffBuyType.Ad); row % 5 is the StoreBuffType. index, buy type, price, seconds, name, text
BUFFS = ['Auto skill', 'Auto attack', 'Auto heal', '2x speed', '2x gold']
table('Store_Buff', [
    i32(i, i // 5, 20 if i < 5 else 0, 1800 if i < 5 else 180)
    + key('StoreBuff_Name_%d' % (i % 5), BUFFS[i % 5])
    + (key('StoreBuff_Text_%d' % i, '%s for 30 minutes.' % BUFFS[i])
       if i < 5 else key('StoreBuff_AdText_%d' % (i % 5), '%s for {0} minutes.' % BUFFS[i % 5]))
    for i in range(10)])

# Data/Fairy: six of each FairyType (package 6 gives fairy 5); fairy 0 is in use from the start. Skill = FairyAbilityType:
# 0 Revival (attacker: critical sword hits), 1 AddHeal10Percent (healer: heal + level %),
# 2 AutoHeal (attacker: auto attack). index, type, fairy index, skill, name, skill text, price
FAIRIES = [(0, 'Sprout', 1, 'A small friend who cheers you on.', 0),
           (0, 'Spark', 0, 'Sword energy can hit critically.', 100),
           (0, 'Blaze', 2, 'Attacks by itself.', 200),
           (0, 'Storm', 0, 'Sword energy can hit critically.', 300),
           (0, 'Comet', 2, 'Attacks by itself.', 500),
           (0, 'Nova', 0, 'Sword energy can hit critically.', 800),
           (1, 'Dew', 1, 'A small friend who cheers you on.', 0),
           (1, 'Bloom', 1, 'Touch heals heal more.', 100),
           (1, 'Angel', 0, 'Lets you rise again.', 200),
           (1, 'Spring', 2, 'Heals by itself.', 300),
           (1, 'Aurora', 2, 'Heals by itself.', 500),
           (1, 'Halo', 1, 'Touch heals heal more.', 800)]
table('Fairy', [i32(i, t, i % 6, skill) + key('Fairy_Name_%d' % i, name) + key('Fairy_Skill_%d' % i, text) + i32(price)
                for i, (t, name, skill, text, price) in enumerate(FAIRIES)])

# Data/PlayReward: index, play seconds, PlayRewardType, count (seconds for buffs)
table('PlayReward', [i32(i, *row) for i, row in enumerate(
    [(60, 0, 500), (180, 1, 5), (300, 2, 5), (600, 7, 300), (900, 10, 300), (1800, 1, 20)])])

# Data/Rune: levels 1-10 per RuneType; level 1 gives nothing. skipped Int32, type, level,
# runes needed, ability (x0.001): attack speed, crit %, dodge %, attack %, heal %
RUNE_STEP = [0.05, 1, 1, 5, 5]
table('Rune', [i32(10 * t + lv - 1, t, lv, 5 * lv, milli(RUNE_STEP[t] * (lv - 1)))
               for t in range(5) for lv in range(1, 11)])

# Data/SpecialMission: skipped Int32, SpecialMissionType, goal, SpecialMissionRewardType, reward
MISSIONS = [(0, 30, 0, 1000), (5, 200, 1, 10), (7, 5, 2, 5), (3, 10, 6, 300), (6, 100, 3, 5),
            (1, 5, 1, 10), (4, 10, 11, 3), (2, 50, 0, 3000), (9, 100, 10, 300), (8, 5, 4, 5),
            (10, 1, 1, 20)]
table('SpecialMission', [i32(i, *row) for i, row in enumerate(MISSIONS)])

# Data/WorldBossMonster: boss stage k + 1 (row k) is open from wave 100k + 1; 30 stages, as the
# boss ticket cap reads row ceil(last wave / 100) - 1: up to wave 3000, the last that plays. The
# boss keeps 5M hp (GameMain); att is a percent added to the wave monster's. Each of 6 steps
# lasts 20 s and raises att by 10%. Names and prefabs repeat the ten kinds.
rows = []
for k in range(30):
    rows.append(i32(k, 0, 50 + 10 * k, milli(1.0), milli(2.0), 5000000, 0, 150, 5, 0,
                    milli(1.0), milli(1.0), 0, 0, 0, 1000, 2000, 100 * k + 1, 100 * k + 100, milli(1.5))
                + key('Boss_Name_%d' % (k % 10), 'Boss %s' % KINDS[k % 10]) + s('Boss%02d' % (k % 10 + 1)) + s('default')
                + s('') + s('') + s('') + s('')
                + i32(milli(1.0), milli(1.0), milli(1.0), 1)   # revisions, tickets needed
                + i32(*[5, 10] * 4, *[1, 3] * 5)                # 4 materials, 5 runes (min, max)
                + i32(1000 * (k + 1), 3000 * (k + 1), 5, 10)    # gold, magic stones (min, max)
                + i32(*[10] * 6, *[100] * 6, *[20] * 6))        # crazy %, reward %, seconds per step
table('WorldBossMonster', rows)

# Data/Text: every key the code asks TextManager for ({0}.. match its string.Format arguments).
TEXT.update(line.split(' = ', 1) for line in """
ADFail = The ad could not be shown.
ADImpossible = No ad is available now.
Ad_TimeLImitText = Next ad in {0} min {1} s.
AppUpdateText = A new version is out. Update the game to go on playing.
AutoNextWave = Auto: wave {0}
AutoNextWaveLabel = Auto next
BackCharacterAutoAchievement = Auto rewards
BackCharacterAutoUpgrade = Auto upgrade
BossIngame_ScoreText = Score
BossLockText = The boss stage opens at wave 21.
BossTicketLack = Not enough boss tickets.
BuyTicketText = You got {0} boss tickets.
ComebackRewardText = Welcome back! Here is the gold earned while you were away.
Common_Attack = Attack
Common_Complete = complete!
Common_Continue = Continue
Common_Heal = Heal
Common_MagicStone = Magic Stones
Common_Money = $
Common_NetworkError = Network error. Please try again.
Common_Wave = Wave
Common_WaveOpen = Opens at wave {0}
Coupon_ArmorMaterialText = Armor material +{0}
Coupon_BuffText1 = Auto skill +{0} s
Coupon_BuffText2 = Auto attack +{0} s
Coupon_BuffText3 = Auto heal +{0} s
Coupon_BuffText4 = 2x speed +{0} s
Coupon_BuffText5 = 2x gold +{0} s
Coupon_GemText = Magic stones +{0}
Coupon_GetText = Coupon rewards received!
Coupon_GoldText = Gold +{0}
Coupon_HelmetMaterialText = Helmet material +{0}
Coupon_NotCouponText = This coupon is not valid.
Coupon_QueenFairyPackageText = The Fairy Queen joins you!
Coupon_RebootText = Restart the game to get every reward.
Coupon_RichFairyPackageText = The Rich Fairy joins you!
Coupon_RuneText1 = Speed runes +{0}
Coupon_RuneText2 = Critical runes +{0}
Coupon_RuneText3 = Escape runes +{0}
Coupon_RuneText4 = Attack runes +{0}
Coupon_RuneText5 = Heal runes +{0}
Coupon_ShieldMaterialText = Shield material +{0}
Coupon_TicketText = Boss tickets +{0}
Coupon_WeaponMaterialText = Weapon material +{0}
ElfQueenProductText = Fairy Queen
ElfknightProductText = Dog Knight
FiaryQueenLabel = Fairy Queen: upgrades cost less
Gold = Gold
HudleRewardText = Wave {0} reached! A reward is yours.
MagicStoneLack = Not enough magic stones.
MissionRewardGetText = received
MissionToastText_BossHunt = Boss mission {0}% done
MissionToastText_CharUpgrade = Upgrade mission {0}% done
MissionToastText_EquipMaterial = Material mission {0}% done
MissionToastText_HeroAttack = Attack mission {0}% done
MissionToastText_HeroDamage = Damage mission {0}% done
MissionToastText_Monster = Hunt mission {0}% done
MissionToastText_Rune = Rune mission {0}% done
MissionToastText_SkillUse = Skill mission {0}% done
MissionToastText_TouchAttack = Touch attack mission {0}% done
MissionToastText_TouchHeal = Touch heal mission {0}% done
MissionToastText_WaveClear = Wave mission {0}% done
NextButtonLabel = Next
NextButtonLabel2 = Story {0}%
NextButton_RightNowRevivalText1 = Revive now
NextButton_RightNowRevivalText2 = Watch an ad
NextButton_RightNowRevivalText3 = Free revival
NextButton_RightNowRevivalText4 = Use magic stones
NextChallange = Next challenge
NextWaveLabel = Next wave
OfflineBuffLabel = Offline gold x2
PackageBanner = Packages
PackageCommentText1 = Auto attack and auto heal, plus gold.
PackageCommentText2 = Attack and heal fairies, plus magic stones.
PackageCommentText7 = Rich Fairy and Rich Cat, plus magic stones.
PackageCommentText8 = Dog Knight and Fairy Queen, plus magic stones.
PackagePopup_LeftTopRebonText = Special offer
PerfectClear_Wave = Perfect clear! +{0} waves
PlayRewardGetText = Get reward
PlayRewardText = All rewards received
Popup_PackageBuyButtonText = Buy
Popup_PackageLittleTitle1 = Tier {0}
Popup_PackageLittleTitle2 = Fairy friends
Popup_PackageLittleTitle3 = Auto play
Popup_PackageLittleTitle7 = Rich friends
Popup_PackageLittleTitle8 = Royal friends
Popup_PackageProductText = Materials x{0}, magic stones x{1}, 2x gold for {2} min and upgrades worth {3} gold.
Popup_PackageProductText2 = Magic stones x{0} and two fairies.
Popup_PackageTitle1 = Survival Package
Popup_PackageTitle2 = Standard Package
Popup_PackageTitle3 = Premium Package
Popup_PackageTitle4 = Premium Special Package
Popup_PackageTitle5 = Fairy Package
Popup_PackageTitle6 = Auto Package
Popup_PackageTitle7 = Rich Package
Popup_PackageTitle8 = Royal Package
Popup_StorePurchasingUnavailableText = Purchases are not available now.
PosionSale1 = 33% off
PosionSale2 = 66% off
PrevWaveMove = Back to wave {0}
Review_q4 = Thank you for your review!
RevivalText = Revive?
RichCatProductText = Rich Cat
RichElfProductText = Rich Fairy
SpecialMissionRewardTitle = reward
SpecialMissionTitle = Special mission
StoreCellEquipmentmaterial = A handful of random equipment materials.
StoreCellEquipmentmaterialAD = Watch an ad for equipment materials.
StoreCell_AccGetText = Bonus
StoreCell_BuyEquipMaterialText = Equipment materials
StoreCell_FailedText = The purchase failed.
StoreCell_GoldTreasureComment = Get {0} gold.
StoreCell_GoldTreasureOpenText = Gold chest
StoreCell_MagicStoneBonusText = {1} magic stones ({0} + bonus)
Store_RuneComment = Get random runes.
Store_RuneTitle = Rune chest
Store_TicketComment = Get {0} boss tickets.
Store_TicketTitle = Boss tickets
TabText_Achievement = Achievements
TabText_Character = Hero
TabText_Equipment = Equipment
TabText_Skill = Skills
TabText_Store = Store
TabText_Story = Story
TreasurePopup_ButtonText2 = Watch ad
StoryPopupTitle = Story
StoryCell_Bonus = Gold +{0}%
StoryCell_Complete = Completed
StoryCell_CompleteButton = Complete the chapter
Tutorial_NextStage = Tap Next to go on to the next wave.
Tutorial_Part1 = Monsters are coming! Defend the hero.
Tutorial_Part2_2 = Hide the tabs to see the whole field.
Tutorial_Part3 = Spend gold here to make the hero stronger.
Tutorial_Part4 = Upgrade equipment with materials from monsters.
Tutorial_Wave1LevelUp = You have gold: level up the hero's attack!
Tutorial_Part112_1_2 = Keep tapping to attack!
Tutorial_Part2_1_1 = Tap here to heal!
Tutorial_Part2_1_2 = Tap here to attack!
buffButtonLabel_AutoFairyAttack = Auto attack
buffButtonLabel_AutoFairyHeal = Auto heal
buffButtonLabel_AutoSkill = Auto skill
buffButtonLabel_GameSpeed = 2x speed
buffButtonLabel_Gold2X = 2x gold
""".strip().splitlines())
# The story pictures' texts (StoryPopup shows each picture with the text of its name).
TEXT.update(('story_%02d_%d' % (c, p), 'Chapter %d, picture %d' % (c, p)) for c in range(1, 101) for p in (1, 2))
# skipped Int32, key, then KR, US, ES, JP, FR, CN, TW
table('Text', [i32(i) + s(name) + s(text) * 7 for i, (name, text) in enumerate(TEXT.items())])
