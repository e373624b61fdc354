/*
 * Fills the store scroll grid once with every row in display order. Cash packs from DataManager
 * come first, then fixed Gold, stone-bought Equipment, Rune and Ticket rows, then buff rows from
 * DataManager and finally the ad Equipment row. The cell size is then derived from the screen
 * ratio, and all cells are refreshed with their data.
 */
using UnityEngine;
using HDStore;
using DefineStruct;
using DefineEnum;

public class StoreTabScript : MonoBehaviour
{
	public UIPanel ScrollPanel;
	public UIReuseGrid ScrollGrid;

    int width;

    /// <summary>
    /// Guards Start so the rows are added only once.
    /// </summary>
    bool Initflag;
    void Start()
    {
        if (!Initflag)
        {
            // The width base is 720 scaled by Util.FixedRatio; at ratio 1 it is 720.
            width = (int)(720 * Util.instance.FixedRatio);

            for (int i = 0; i < DataManager.instance.vStoreCashInfo.Count; i++)
            {
                StoreCellData ScrollItem = new StoreCellData();
                ScrollItem.eType = DefineEnum.StoreType.Cash;
                ScrollItem.CashInfo = DataManager.instance.vStoreCashInfo[i];
                ScrollGrid.GetComponent<UIReuseGrid>().AddItem(ScrollItem, false);
            }

            //gold
            StoreBuffInfo GoldBuffInfo = new StoreBuffInfo();
            // For the Gold row, StoreCellObject reads only nPrice, the 50-stone cost; nIndex,
            // nType and nTime are not used for this type.
            GoldBuffInfo.nIndex = 10;
            GoldBuffInfo.nType = BuffBuyType.Ad;
            GoldBuffInfo.nPrice = 50;
            GoldBuffInfo.nTime = 100;
            StoreCellData GoldCell = new StoreCellData();
            GoldCell.eType = StoreType.Gold;
            GoldCell.BuffInfo = GoldBuffInfo;
            ScrollGrid.GetComponent<UIReuseGrid>().AddItem(GoldCell, false);

            //magicstone for equipment material
            StoreBuffInfo LevelBuffInfo = new StoreBuffInfo();
            // Read as a Cash-type Equipment row: 10 stones are charged and the material popup
            // opens.
            LevelBuffInfo.nIndex = 10;
            LevelBuffInfo.nType = BuffBuyType.Cash;
            LevelBuffInfo.nPrice = 10;
            LevelBuffInfo.nTime = 100;
            StoreCellData LevelCell = new StoreCellData();
            LevelCell.eType = DefineEnum.StoreType.Equipment;
            LevelCell.BuffInfo = LevelBuffInfo;
            ScrollGrid.GetComponent<UIReuseGrid>().AddItem(LevelCell, false);

            //magicstone for rune (may change)
            StoreBuffInfo RuneBuffInfo = new StoreBuffInfo();
            // Rune and Ticket prices come from CommonHeader, so these records are not read for
            // pricing.
            RuneBuffInfo.nIndex = 10;
            RuneBuffInfo.nType = BuffBuyType.Ad;
            RuneBuffInfo.nPrice = 100;
            RuneBuffInfo.nTime = 100;
            StoreCellData RuneCell = new StoreCellData();
            RuneCell.eType = StoreType.Rune;
            RuneCell.BuffInfo = RuneBuffInfo;
            ScrollGrid.GetComponent<UIReuseGrid>().AddItem(RuneCell, false);

            //magicstone for ticket (may change)
            StoreBuffInfo TicketBuffInfo = new StoreBuffInfo();
            TicketBuffInfo.nIndex = 10;
            TicketBuffInfo.nType = BuffBuyType.Ad;
            TicketBuffInfo.nPrice = 100;
            TicketBuffInfo.nTime = 100;
            StoreCellData TicketCell = new StoreCellData();
            TicketCell.eType = StoreType.Ticket;
            TicketCell.BuffInfo = TicketBuffInfo;
            ScrollGrid.GetComponent<UIReuseGrid>().AddItem(TicketCell, false);

            //Buff Item
            for (int i = 0; i < DataManager.instance.vStoreBuffInfo.Count; i++)
            {
                // Buff rows come straight from the table. Their nType picks an ad or stone
                // purchase, and nIndex picks the buff type.
                StoreCellData ScrollItem = new StoreCellData();
                ScrollItem.eType = DefineEnum.StoreType.Buff;
                ScrollItem.BuffInfo = DataManager.instance.vStoreBuffInfo[i];
                ScrollGrid.GetComponent<UIReuseGrid>().AddItem(ScrollItem, false);
            }

            //ad for equipment material
            StoreBuffInfo LevelBuffInfo2 = new StoreBuffInfo();
            // Non-Cash Equipment row, offered through a rewarded AppLovin ad.
            LevelBuffInfo2.nIndex = 10;
            LevelBuffInfo2.nType = BuffBuyType.Ad;
            LevelBuffInfo2.nPrice = 100;
            LevelBuffInfo2.nTime = 100;
            StoreCellData LevelCell2 = new StoreCellData();
            LevelCell2.eType = DefineEnum.StoreType.Equipment;
            LevelCell2.BuffInfo = LevelBuffInfo2;
            ScrollGrid.GetComponent<UIReuseGrid>().AddItem(LevelCell2, false);

            // Worked sizes at ratio 1: cell width is (int)(720 × 0.98) = 705, and height is
            // (int)(720 × 1.2 / 5 × 0.95) = 164.
            ScrollGrid.m_cellWidth = (int)(width * 0.98f);
            ScrollGrid.m_cellHeight = (int)(width * 1.2f / 5f * 0.95f); 
            ScrollGrid.ResizeCellSize(ScrollGrid.m_cellWidth, ScrollGrid.m_cellHeight);
            ScrollGrid.UpdateAllCellData();
            Initflag = true;
        }

    }

    void LateUpdate()
    {
       
    }

    /// <summary>
    /// Repaints every cell from its stored row data without adding or removing rows.
    /// </summary>
    public void Refresh()
    {
        ScrollGrid.UpdateAllCellData();
    }
}
