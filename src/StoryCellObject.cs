using HDTextLanguage;

/// <summary>
/// A row of the story tab: the chapter's title and quest, its wanted-monster count, its gold
/// bonus and its completion. A chapter other than the last (the one being played) that is not
/// complete can be completed (DataManager.isStoryPossible); its button calls
/// DataManager.CompeleteStory with the chapter's index.
/// </summary>
public class StoryCellObject : UIReuseScrollViewCell
{
    public UILabel TitleLabel;
    public UILabel QuestLabel;
    public UILabel CountLabel;
    public UILabel BonusLabel;
    public UILabel CompleteLabel;
    StoryCellData m_CellData;

    void Awake()
    {
        TextManager.instance.SetFont(TitleLabel);
        TextManager.instance.SetFont(QuestLabel);
        TextManager.instance.SetFont(CountLabel);
        TextManager.instance.SetFont(BonusLabel);
        TextManager.instance.SetFont(CompleteLabel);
    }

    public override void UpdateData(IReuseCellData CellData)
    {
        StoryCellData Item = CellData as StoryCellData;
        if (Item == null) return;
        m_CellData = Item;
        DefineStruct.StoryInfo info = Item.m_StoryInfo;

        TitleLabel.text = TextManager.instance.GetText(info.strTitleText);
        QuestLabel.text = TextManager.instance.GetText(info.strQuestText);
        CountLabel.text = TextManager.instance.GetText(info.strProgression) + " " + info.nWantedNowCount + "/" + info.nWantedMaxCount;
        BonusLabel.text = string.Format(TextManager.instance.GetText("StoryCell_Bonus"), info.nBonusGold);
        if (info.bCompleteFlag)
            CompleteLabel.text = TextManager.instance.GetText("StoryCell_Complete");
        else if (!Item.LastCellFlag)
            CompleteLabel.text = TextManager.instance.GetText("StoryCell_CompleteButton");
        else
            CompleteLabel.text = string.Empty;
    }

    // The row's button: completes the chapter where the row offers it, and the tab shows it.
    public void ClickCompleteButton()
    {
        if (m_CellData.m_StoryInfo.bCompleteFlag || m_CellData.LastCellFlag) return;
        DataManager.instance.CompeleteStory(m_CellData.Index);
        DataManager.instance.StoryGrid.UpdateAllCellData();
    }
}
