/*
 * Lets the user choose, for each viewpoint of the subject selected in the left navi, one unit
 * whose scores decide that viewpoint's grade, and then stores the grades. A left navi change
 * reruns settings, InitializeLoadData, SetupGrid and LoadGridData in that order. The viewpoint
 * list gives one grid row each, the unit list fills the dropdown, and _pairTable holds the choices
 * that SaveData reads. Saving fetches pupil scores, turns the chosen pairs into GAKUSYU_DAT rows
 * and writes them inside one TransactionScope, then reloads the class's cached records.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Transactions;
using System.Windows;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using quateto.Settei.Controls.Main.Navi;
using quateto.Settei.Logics;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;

namespace quateto.Settei.Controls.Main.Sub
{
    /// <summary>
    /// 単元による評価の設定。観点ごとに評価のもとにする単元を選び、児童の得点から観点別の評価を求めて登録する。
    /// </summary>
    public class SetteiHyokaTangen : SubHasGridBase
    {
        private const string ___TITLE = "単元による評価の設定";
        /// <summary>
        /// This is the display text of the empty-key dropdown entry. A row left on it is skipped
        /// when saving.
        /// </summary>
        private const string ___UNSELECTED = "未選択";
        private const string ___KANTEN_SETTING_XML = "setting_gakusyukanten.xml";

        private RightNaviSettei _rightNavi;
        /// <summary>
        /// One grid row is made per entry, in list order.
        /// </summary>
        private List<KantenData> _kantenList = new List<KantenData>();
        /// <summary>
        /// This list feeds the dropdown and is also passed to the score lookup and row building in
        /// SaveData.
        /// </summary>
        private List<TangenData> _tangenList = new List<TangenData>();
        /// <summary>
        /// This table backs the grid, so grid edits land here. It is rebuilt by every LoadGridData
        /// call.
        /// </summary>
        private DataTable _pairTable;

        private SetteiHyokaTangenLogic SetteiHyokaTangenLogic = new SetteiHyokaTangenLogic(BLCLSID.SetteiHyokaTangenLogic);

        public SetteiHyokaTangen(LeftNavi uctlLeftNavi, RightNaviSettei uctlRightNavi)
        {
            this.components = new System.ComponentModel.Container();
            // The CONFIG cache mode and the NO_USE sub page code apply from construction, before
            // any data is loaded.
            this._useCacheModeType = CACHE_MODE_TYPE.CONFIG;
            this.IsUnderDevelopmentFunc = false;
            this.TitleName = ___TITLE;
            this._leftNavi = uctlLeftNavi;
            this._rightNavi = uctlRightNavi;
            _rightNavi.subPageCode = (int)SUB_PAGE_CODE.NO_USE;

            // A left navi change rebuilds the whole page, and an update request saves with
            // messages shown.
            this.LeftNaviChanged += new EventHandler(this.OnLeftNaviChanged);
            this.UpdateData += new EventHandler(this.OnUpdateData);
        }

        public override void InitializeControl()
        {
            try
            {
                this.pnlSubControl.Visible = false;
                // The grids are undocked so that SetupGrid can set the position and size of
                // ugdLeft by hand.
                ugdRight.Dock = ugdLeft.Dock = DockStyle.None;
                this.InterruptMode = false;
                base.SetCurrentSettingValues();
                // The title shows class, subject and term. OnLeftNaviChanged reuses the same
                // array.
                _TitleInfoItems = new[] { (int)LEFTNAVI_TYPE.CLASS, (int)LEFTNAVI_TYPE.KYOKA, (int)LEFTNAVI_TYPE.GAKKI };
                base.UpdateTitle(this.TitleName, base.MakeTitleInfo(_TitleInfoItems));
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                base.ShowExceptionMessage(ex);
            }
        }

        public override void InitializeLeftNavi()
        {
            // IsUnderDevelopmentFunc is set false in the constructor, so the selectors shown here
            // always become visible.
            if (!this.IsUnderDevelopmentFunc)
            {
                _leftNavi.suspendMode = true;
                _leftNavi.grdClass.Visibility = Visibility.Visible;
                _leftNavi.grdKyoka.Visibility = Visibility.Visible;
                _leftNavi.grdGakki.Visibility = Visibility.Visible;
                _leftNavi.EnableKyokaListBox();
                _leftNavi.suspendMode = false;
            }
        }

        public override void InitializeRightNavi()
        {
            if (!this.IsUnderDevelopmentFunc)
            {
                _rightNavi.suspendMode = true;
                // Save is the only button this page turns on.
                _rightNavi.fncSave.Visibility = Visibility.Visible;
                _rightNavi.suspendMode = false;
            }
        }

        protected override UltraGrid[] FormGrids
        {
            get { return new[] { ugdLeft, ugdRight }; }
        }

        /// <summary>教科の観点と単元を読み込む</summary>
        protected override void InitializeLoadData()
        {
            try
            {
                // The subject's viewpoints come from the named setting XML combined with the
                // cached masters. The units are filtered by the current subject and term.
                string xmlPath = SetteiHyokaTangenLogic.GetKantenSettingXML(___KANTEN_SETTING_XML);
                List<KyokaHasKantenData> kyokaKanten = SetteiHyokaTangenLogic.GetKyokaHasKantenData(
                    SetteiHyokaTangenLogic.GetSettingXML(xmlPath), GetCacheOfKyokaDataEachOfGakunen, GetCacheOfKantenMaster, _CurrentSettingValues, false);
                _kantenList = SetteiHyokaTangenLogic.GetKyokaHasKantenListData(kyokaKanten, GetKyokaName);
                _tangenList = SetteiHyokaTangenLogic.GetKyokaHasTangenListData(GetCacheOfTangenData, _CurrentSettingValues.KyokaCd, _CurrentSettingValues.GakkiCd);
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                base.ShowExceptionMessage(ex);
            }
        }

        /// <summary>観点名の列と、評価のもとにする単元を選ぶ列</summary>
        protected override void SetupGrid()
        {
            // Only ugdLeft is used on this page.
            ugdRight.Visible = false;
            base.SetupGrid();
            // The data source is cleared before the value list and columns are rebuilt.
            ugdLeft.DataSource = null;

            // 左ナビを切り替えるたびに作り直す: 前の単元リストは捨て、列は既にあれば使う
            ugdLeft.DisplayLayout.ValueLists.Clear();
            ValueList tangenValueList = ugdLeft.DisplayLayout.ValueLists.Add("TANGEN");
            // The empty-string key matches the empty TANGEN_CD that LoadGridData puts in every
            // row, so new rows show as unselected.
            tangenValueList.ValueListItems.Add(string.Empty, ___UNSELECTED);
            // Units are listed by term and then by ORDERNO. For example, a term 1 unit with order
            // 5 comes before a term 2 unit with order 1.
            foreach (TangenData tangen in _tangenList.OrderBy(q => q.GAKKI_CD).ThenBy(q => q.ORDERNO))
            {
                tangenValueList.ValueListItems.Add(tangen.TANGEN_CD, tangen.TANGEN_NAME);
            }

            UltraGridBand band = ugdLeft.DisplayLayout.Bands[0];
            // Columns are reused if they exist because SetupGrid runs again on each left navi
            // change.
            UltraGridColumn kantenCd = band.Columns.Exists("KANTEN_CD") ? band.Columns["KANTEN_CD"] : band.Columns.Add("KANTEN_CD");
            // The code stays hidden in the row so SaveData can pair it with the chosen unit.
            kantenCd.Hidden = true;
            UltraGridColumn kantenName = band.Columns.Exists("KANTEN_NAME") ? band.Columns["KANTEN_NAME"] : band.Columns.Add("KANTEN_NAME", "観点");
            kantenName.CellActivation = Activation.NoEdit;
            kantenName.Width = 240;
            UltraGridColumn tangenCd = band.Columns.Exists("TANGEN_CD") ? band.Columns["TANGEN_CD"] : band.Columns.Add("TANGEN_CD", "評価に使う単元");
            // The cell stores TANGEN_CD while showing the unit name. DropDownList allows only list
            // entries, so no free text can be typed.
            tangenCd.ValueList = tangenValueList;
            tangenCd.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            tangenCd.Width = 320;

            this.ugdLeft.Left = 4;
            this.ugdLeft.Top = 0;
            // The grid fills pnlSubBody with 4 pixels on each side and 1 pixel short of the
            // bottom.
            this.ugdLeft.Height = pnlSubBody.Height - 1;
            this.ugdLeft.Width = pnlSubBody.Width - 8;
        }

        protected override bool LoadGridData()
        {
            // A fresh table means every viewpoint starts unselected and earlier choices are not
            // loaded back.
            _pairTable = new DataTable();
            _pairTable.Columns.Add("KANTEN_CD", typeof(string));
            _pairTable.Columns.Add("KANTEN_NAME", typeof(string));
            _pairTable.Columns.Add("TANGEN_CD", typeof(string));
            foreach (KantenData kanten in _kantenList)
            {
                // KANTEN_CD is stored as a string because SaveData casts it back with (string).
                _pairTable.Rows.Add(kanten.KANTEN_CD.ToString(), kanten.KANTEN_NAME, string.Empty);
            }
            // The BindingSource lets cell edits write straight into _pairTable rows.
            this.ugdLeft.DataSource = new BindingSource(_pairTable, null);
            return true;
        }

        protected override bool SaveData()
        {
            return this.SaveData(true);
        }

        /// <summary>選んだ単元の得点から観点別の評価を求めて、学習の記録に登録する</summary>
        protected override bool SaveData(bool messageDisp)
        {
            bool result = false;
            // Clearing the active cell commits a value still being edited into _pairTable before
            // the rows are read.
            this.ugdLeft.ActiveCell = null;
            // Only rows with a unit chosen become pairs. A DBNull or empty value gives null or
            // empty, so the row is dropped. For example, three viewpoints with two units chosen
            // give two pairs.
            List<KeyValuePair<string, string>> pairs = _pairTable.Rows.Cast<DataRow>()
                .Where(r => !string.IsNullOrEmpty(r["TANGEN_CD"] as string))
                .Select(r => new KeyValuePair<string, string>((string)r["KANTEN_CD"], (string)r["TANGEN_CD"]))
                .ToList();
            // When no pairs exist, nothing touches the database and the method returns false.
            if (pairs.Count == 0)
            {
                ShowNotifyErrorMessage("評価に使う単元が選ばれていません。");
                return false;
            }

            try
            {
                base.PreSaveData();
                // Scores are read before the transaction begins.
                List<JidoTokutenData> jidoTokuten = SetteiHyokaTangenLogic.GetJidoTokutenOfOmomiData(
                    GetCacheOfTokutenData, _tangenList, GetCacheOfJidoData, _CurrentSettingValues);
                using (TransactionScope ts = new TransactionScope())
                {
                    // Both connections open inside the scope. If SetTangenHyoka returns false or
                    // anything throws, doCommit is never reached and result stays false.
                    _dcOfShukei.Connect(false);
                    _dcOfTsuchi.Connect(false);
                    List<GAKUSYU_DAT> gakusyu = SetteiHyokaTangenLogic.ArrengeGakusyuList(pairs, jidoTokuten, _dcOfShukei, _CurrentSettingValues, _tangenList);
                    if (SetteiHyokaTangenLogic.SetTangenHyoka(_dcOfTsuchi, gakusyu, _CurrentSettingValues))
                    {
                        this.doCommit(ts, messageDisp);
                        result = true;
                        // IsValidate is set only after a commit.
                        _quatetoCache.IsValidate = true;
                    }
                }
                // The cache reload runs after the scope has ended and only on success. If the
                // reload throws, result is already true.
                if (result)
                {
                    _quatetoCache.AppRecodeData.GakusyuData = SetteiHyokaTangenLogic.GetCaheDataByClassOfGakusyu(_dcOfTsuchi, _CurrentSettingValues.ClassCd);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                ShowExceptionMessage(ex);
            }
            finally
            {
                // Both connections close on every path through the try, including exceptions.
                _dcOfShukei.DisConnect();
                _dcOfTsuchi.DisConnect();
            }
            return result;
        }

        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
            // Validate commits pending edits first. The order matters: SetupGrid needs the new
            // _tangenList, and LoadGridData needs the new _kantenList. Unsaved choices are lost
            // because LoadGridData builds a fresh table.
            this.Validate();
            this.SetCurrentSettingValues();
            this.InitializeLoadData();
            this.SetupGrid();
            this.LoadGridData();
            base.UpdateTitle(this.TitleName, base.MakeTitleInfo(_TitleInfoItems));
        }

        private void OnUpdateData(object sender, EventArgs e)
        {
            // The save result is not used here.
            this.SaveData();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
    }
}
