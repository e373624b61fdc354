using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The game's three scenes, by name, and the lengths of the arrays the Game scene fills (the
/// counts the code indexes: enum counts, skill slots, the two touch sides). Everything else a
/// scene held is a blank placeholder.
/// </summary>
public static class Scenes
{
    static readonly (string, int)[] GameMainArrays =
    {
        ("NewButton", 5), ("SkillButtonObject", 10), ("TabObjects", 6),
        ("BuffButton", 5), ("BuffButtonLabel", 5), ("BuffButtonTimeLabel", 5), ("BuffAddPopup", 5), ("BuffAddPopupLabel", 5),
        ("WaveLimitLockObject", 7), ("LockObjects", 7), ("NormalUIParent", 1), ("LoadingTweenPos", 2),
        ("LeftTouchLabel", 2), ("RightTouchLabel", 2), ("LeftTouchObject", 2), ("RightTouchObject", 2), ("AttackHealLabel", 2),
        ("SpecialFairyObjects", 4), ("SpecialFairySAs", 4), ("RichCatSprites", 1), ("FairyQueenSprites", 1), ("GroundCollider2D", 2),
    };

    public static void Register()
    {
        foreach (var (field, length) in GameMainArrays) Engine.SceneArrayLengths["GameMain." + field] = length;
        // The treasure box prefab opens when tapped.
        ((GameObject)Resources.Load("Prefab/Object/Treasure")).GetComponent<TreasureBox>();

        SceneManager.Register("Logo", () => Engine.CreateSceneObject("LogoManager").AddComponent<LogoManager>());
        SceneManager.Register("Title", () => Engine.CreateSceneObject("TitleManager").AddComponent<TitleManager>());
        SceneManager.Register("Game", () =>
        {
            GameMain main = Engine.CreateSceneObject("GameMain").AddComponent<GameMain>();
            WaveEndSigns(main);
            PauseAndBossSigns(main);
            AchievementAndItemSigns(main);
            TouchArea(main, "LeftTouchObject", DefineEnum.GameTouchState.Heal, main.LeftTouchObject, main.LeftTouchLabel);
            TouchArea(main, "RightTouchObject", DefineEnum.GameTouchState.Attack, main.RightTouchObject, main.RightTouchLabel);
            // The story tab's row prefab.
            var storyCell = (GameObject)Resources.Load("Prefab/Cell/StoryCellObject");
            storyCell.GetComponent<StoryCellObject>();
            main.StoryGrid.m_CellPrefab = storyCell;
            StoreTab(main);
            // The ad listener GameMain names to AppLovin.
            Engine.CreateSceneObject("AppLovinReceive").AddComponent<AdsManager>();
        });
    }

    // The store tab lists its rows in GameMain's store grid; a row is a StoreCellObject.
    static void StoreTab(GameMain main)
    {
        StoreTabScript storeTab = Engine.CreateSceneObject("StoreTab").AddComponent<StoreTabScript>();
        storeTab.ScrollGrid = main.StoreScrollGrid;
        var storeCell = (GameObject)Resources.Load("Prefab/Cell/StoreCell");
        storeCell.GetComponent<StoreCellObject>();
        main.StoreScrollGrid.m_CellPrefab = storeCell;
        // Each buff button's offer to extend it by an ad holds its label and shows near the end.
        for (int i = 0; i < main.BuffAddPopup.Length; i++) Nest(main.BuffAddPopup[i], main.BuffAddPopupLabel[i]);
    }

    // The signs of a wave's end hold their labels and are hidden until it comes: the clear signs
    // until a wave is won, the revival buttons until it is lost.
    static void WaveEndSigns(GameMain main)
    {
        Nest(main.WaveClearObject);
        Nest(main.PerfectClearObject, main.PerfectWaveCount);
        Nest(main.RevivalToAdButton, main.RevivalTextLabel, main.RevivalToAdLabel1, main.RevivalToAdLabel2);
        Nest(main.RevivalToMagicStoneButton, main.RevivalToMagicTextLabel2, main.RevivalToMagicStoneLabel1, main.RevivalToMagicStoneLabel2);
        Nest(main.FreeRevivalButton, main.FreeRevivalLabel);
        Nest(main.PrevWaveButton, main.PreWaveButtonLebel, main.PreWaveTimeLabel);
    }

    // Hidden until they are needed: the continue button until the game comes back from a pause,
    // the boss stage's bottom bar until a boss stage starts.
    static void PauseAndBossSigns(GameMain main)
    {
        Nest(main.ContinueButton, main.ContinuButtonLabel);
        Nest(main.BossBottomUI, main.BossBottomUITitleLabel, main.BossBottomUIScoreLabel, main.BossBottomUIScoreTitleLabel,
            main.BossBottomUIHealLabel, main.BossBottomUIAttackLabel, main.BossBottomUIPercentLabel, main.BossBottomUIBoxLabel);
    }

    // The achievement pop holds its text; a special item's sign holds its label and shows while
    // the item is owned (the Rich Cat doubles offline gold, the Fairy Queen lowers upgrade costs),
    // under the special buff parent, which is hidden while a wave or boss stage plays.
    static void AchievementAndItemSigns(GameMain main)
    {
        Nest(main.AchievementPop, main.AchievementPopLabel);
        main.RichCatSprites[0].transform.parent = main.SpecialBuffParent.transform;
        main.FairyQueenSprites[0].transform.parent = main.SpecialBuffParent.transform;
        Nest(main.RichCatSprites[0], main.OfflineBuffLabel);
        Nest(main.FairyQueenSprites[0], main.FiaryQueenLabel);
    }

    // A side of the screen that the player presses (NGUI's OnPress to TouchArea); it holds that
    // side's "tap here" hints, which GameMain shows in the first waves, each with its label.
    static void TouchArea(GameMain main, string name, DefineEnum.GameTouchState state, GameObject[] hints, UILabel[] labels)
    {
        GameObject area = Engine.CreateSceneObject(name);
        area.transform.parent = main.transform;
        area.AddComponent<TouchArea>().TouchState = state;
        for (int i = 0; i < hints.Length; i++)
        {
            hints[i].transform.parent = area.transform;
            Nest(hints[i], labels[i]);
        }
    }

    static void Nest(GameObject button, params UILabel[] labels)
    {
        foreach (UILabel label in labels) label.transform.parent = button.transform;
        button.SetActive(false);
    }
}
