/*
 * A sub-screen that builds each pupil's diagnosis for the selected class and semester, shows it in
 * a grid and prints it. Loading has two steps that must run in this order. InitializeLoadData
 * computes pupil scores, pupil attainment and class attainment from the cache. PreLoadData then
 * combines these with the selected subjects into per-unit rows, which feed both the grid and the
 * report, and per-viewpoint rows, which feed only the report. Class and semester changes in the
 * left navigation run this chain again. The print command opens a print form that calls back into
 * ReportPrintRequest to rebuild the report.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using GrapeCity.ActiveReports.Document;
using quateto.Bunseki.Controls.Main.Navi;
using quateto.Bunseki.Logics;
using quateto.Bunseki.Reports;
using quateto.Common.Forms;
using quateto.Common.Misc;
using quateto.Common.Controls.Main;
using quateto.Common.Controls.Main.Navi;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using Visibility = System.Windows.Visibility;

namespace quateto.Bunseki.Controls.Main.Sub
{
    /// <summary>
    /// 面談用診断出力 (menu 402): the diagnosis sheet of every subject for each pupil of the class,
    /// listed in the grid and printed with RptBunsekiSindanOutput (units of each subject with
    /// their rates and charts, the viewpoint diagnosis with its radar chart).
    /// </summary>
    public class BunsekiSindanOutput : SubHasGridBase
    {
        private const String ___TITLE = "面談用診断出力";
        private BunsekiSindanOutputLogic BunsekiSindanOutputLogic = new BunsekiSindanOutputLogic(BLCLSID.BunsekiSindanOutputLogic);
        private BunsekiSindanKantenLogic BunsekiSindanKantenLogic = new BunsekiSindanKantenLogic(BLCLSID.BunsekiSindanKantenLogic);
        private BunsekiSindanTangenLogic BunsekiSindanTangenLogic = new BunsekiSindanTangenLogic(BLCLSID.BunsekiSindanTangenLogic);
        private RightNaviBunseki _rightNavi;
        private C1.Win.C1Chart.C1Chart c1Chart1;
        private C1.Win.C1Chart.C1Chart c1RadarChart;
        private List<KyokaData> _kyokaData;
        private List<JidoTokutenData> _jidoTokutenData;
        private List<JidoTokutenData> _jidoTotatudoData;
        private List<JidoTokutenData> _classTotatudoData;
        /// <summary>単元ごとの診断 (印刷のデータソース)</summary>
        private List<BunsekiSindanTangenGridData> _sindanTangenData = new List<BunsekiSindanTangenGridData>();
        /// <summary>観点ごとの診断</summary>
        private List<BunsekiSindanKantenGridData> _sindanKantenData = new List<BunsekiSindanKantenGridData>();

        public BunsekiSindanOutput(LeftNavi uctlLeftNavi, RightNaviBunseki uctlRightNavi)
        {
            // Both charts are created hidden at fixed sizes and are handed to the logic calls in
            // PreLoadData; they are never shown on screen.
            this.c1Chart1 = new C1.Win.C1Chart.C1Chart { Name = "c1Chart1", Size = new System.Drawing.Size(306, 111), Visible = false };
            this.c1RadarChart = new C1.Win.C1Chart.C1Chart { Name = "c1RadarChart", Size = new System.Drawing.Size(200, 200), Visible = false };
            this.pnlSubBody.Controls.Add(this.c1Chart1);
            this.pnlSubBody.Controls.Add(this.c1RadarChart);
            _useCacheModeType = CACHE_MODE_TYPE.SHUKEI;
            _leftNavi = uctlLeftNavi;
            _rightNavi = uctlRightNavi;
            TitleName = ___TITLE;
            _PrintDialog = new PrintDialog();
            LeftNaviChanged += new EventHandler(OnLeftNaviChanged);
            RightNaviChanged += new EventHandler(OnRightNaviChanged);
        }

        public override void InitializeControl()
        {
            pnlSubControl.Visible = false;
            InterruptMode = false;
            // The title lists the class and the semester, which are the only two lists this screen
            // shows in the left navigation.
            _TitleInfoItems = new int[] { (int)LEFTNAVI_TYPE.CLASS, (int)LEFTNAVI_TYPE.GAKKI };
            SetCurrentSettingValues();
            // The display options are set after SetCurrentSettingValues refreshes the settings, so
            // these values are the ones the following data loads see.
            _CurrentSettingValues.DispKantenBunkatu = (KANTEN_BUNKATU)this.GetCacheOfConfigInfoDataByGengoBunkatu;
            _CurrentSettingValues.DispTangenType = TANGEN_TYPE.TEST;
            _CurrentSettingValues.DispClassAvg = BOOL_YES_NO.YES;
            _CurrentSettingValues.DispHantei = BOOL_YES_NO.YES;
            UpdateTitle(TitleName, MakeTitleInfo(_TitleInfoItems));
        }

        public override void InitializeLeftNavi()
        {
            if (!IsUnderDevelopmentFunc)
            {
                // The visibility changes are done with suspendMode set to true, and it is set back
                // to false before the gakunen of the current class is reset.
                _leftNavi.suspendMode = true;
                _leftNavi.grdGakunen.Visibility = Visibility.Collapsed;
                _leftNavi.grdClass.Visibility = Visibility.Visible;
                _leftNavi.grdKyoka.Visibility = Visibility.Collapsed;
                _leftNavi.grdGakki.Visibility = Visibility.Visible;
                _leftNavi.grdTangen.Visibility = Visibility.Collapsed;
                _leftNavi.grdJido.Visibility = Visibility.Collapsed;
                _leftNavi.HasNenkanGakkiListBox(false);
                _leftNavi.suspendMode = false;
                _leftNavi.ResetGakunenOfCurrentClass();
            }
        }

        public override void InitializeRightNavi()
        {
            if (!IsUnderDevelopmentFunc)
            {
                _rightNavi.suspendMode = true;
                _rightNavi.InitializeRightNavi();
                _rightNavi.fncPrint.Visibility = Visibility.Visible;
                _rightNavi.suspendMode = false;
            }
        }

        public override void InitialaizeClassControl()
        {
            // Controls first, then the left and right navigation; a class change in
            // OnLeftNaviChanged goes through this same order.
            InitializeControl();
            InitializeLeftNavi();
            InitializeRightNavi();
        }

        /// <summary>
        /// 表示データ取得: 児童の得点と到達度、クラスの到達度
        /// </summary>
        protected override void InitializeLoadData()
        {
            // These three lists are inputs to PreLoadData, so this method must run first whenever
            // the class or semester changes.
            _jidoTokutenData = BunsekiSindanTangenLogic._GetJidoTokutenOfOmomi(this.GetCacheOfTokutenData, this.GetCacheOfTangenData, this.GetCacheOfJidoData, _CurrentSettingValues);
            _jidoTotatudoData = BunsekiSindanKantenLogic.GetJidoTotatudoData(this.GetCacheOfTokutenData, this.GetCacheOfTangenData, this.GetCacheOfJidoData, _CurrentSettingValues);
            _classTotatudoData = BunsekiSindanKantenLogic.GetTotatudoOfClass(this.GetCacheOfTokutenData, this.GetCacheOfTangenData, this.GetCacheOfJidoData, _CurrentSettingValues);
        }

        /// <summary>
        /// 前準備: 出力する教科の、単元ごとと観点ごとの診断
        /// </summary>
        protected override void PreLoadData()
        {
            _kyokaData = BunsekiSindanOutputLogic.GetKyokaDataBySelect(this.GetCacheOfKyokaMaster, _CurrentSettingValues);
            _sindanTangenData = BunsekiSindanOutputLogic.GetTokutenEachOfTestTangenData(this.GetCacheOfTangenData, this.GetCacheOfJidoData, _kyokaData,
                _jidoTokutenData, this.GetCacheOfHyokakijyunData, _CurrentSettingValues, c1Chart1, false);
            try
            {
                // The connection is opened only for the viewpoint step, and the finally block
                // disconnects it even when GetSindanKantenData throws.
                _dcOfShukei.Connect(isParallel: false);
                _sindanKantenData = BunsekiSindanKantenLogic.GetSindanKantenData(_dcOfShukei, _kyokaData, this.GetCacheOfKantenMaster, _jidoTotatudoData,
                    _classTotatudoData, this.GetCacheOfJidoData, this.GetCacheOfHyokakijyunData, _CurrentSettingValues, c1RadarChart, false);
            }
            finally
            {
                _dcOfShukei.DisConnect();
            }
        }

        protected override bool LoadGridData()
        {
            // The grid shows only the per-unit rows; the per-viewpoint rows reach the user only
            // through the printed report.
            ugdLeft.DataSource = new BindingSource(_sindanTangenData, null);
            return true;
        }

        private void OnLeftNaviChanged(object sender, EventArgs e)
        {
            SetCurrentSettingValues();
            // Other commands do nothing here except refresh the settings and the title.
            switch (((NaviEventArgs)e).eventCommand)
            {
                case (int)LEFTNAVI_EVENT_TYPE.CLASS_CHANGE:
                    // A class change also resets the controls and both navigations before
                    // reloading; a semester change only reloads the data.
                    InitialaizeClassControl();
                    InitializeLoadData();
                    PreLoadData();
                    LoadGridData();
                    break;
                case (int)LEFTNAVI_EVENT_TYPE.GAKKI_CHANGE:
                    InitializeLoadData();
                    PreLoadData();
                    LoadGridData();
                    break;
            }
            UpdateTitle(TitleName, MakeTitleInfo(_TitleInfoItems));
        }

        private void OnRightNaviChanged(object sender, EventArgs e)
        {
            // Printing runs only for the print command and only when IsNotEntryJidoOrTangen
            // returns false.
            if (((NaviEventArgs)e).eventCommand == (int)RIGHTNAVI_COMMON_EVENT_TYPE.PRINT && !IsNotEntryJidoOrTangen())
            {
                Printout();
            }
        }

        /// <summary>
        /// 印刷レポート作成: 全児童 (0)、表示中の児童 (1)、出席番号の範囲 (その他)
        /// </summary>
        private SectionDocument PreviewPrint(PageSettings pageSettings, bool isReduce, int jidoAll, int from, int to)
        {
            // All pupils uses the unit list itself. SELECT keeps only the pupil chosen in the left
            // navigation. Any other value keeps attendance numbers within from and to, both ends
            // included: from 5 to 8 prints pupils 5, 6, 7 and 8.
            var list = jidoAll == (int)PRINT_SELECT_TYPE.ALL ? _sindanTangenData
                : jidoAll == (int)PRINT_SELECT_TYPE.SELECT ? _sindanTangenData.Where(q => q.JIDO_CD == _quatetoCache.LeftNaviInfo.JIDO_CD).ToList()
                : _sindanTangenData.Where(q => q.SYUSSEKI_BANGO >= from && q.SYUSSEKI_BANGO <= to).ToList();
            var report = new RptBunsekiSindanOutput();
            report.SetTitle(_quatetoCache);
            report.MakeHeaderDetailObject(_CurrentSettingValues);
            // The full per-viewpoint list is given to the report whatever the pupil selection;
            // only DataSource is filtered.
            report.sindanKantenData = _sindanKantenData;
            report.DataSource = list;
            // Without page settings the report keeps its own layout; Printout builds its first
            // document this way.
            if (pageSettings != null)
            {
                this.SetPageSettings(report, pageSettings);
            }
            if (isReduce)
            {
                this.SetIsReduce(report);
            }
            // Run renders the report, so the returned Document already holds the pages.
            report.Run();
            return report.Document;
        }

        private SectionDocument ReportPrintRequest(PageSettings pageSettings, bool isPreview, bool isReduce, int jidoAll, int from, int to)
        {
            SectionDocument document = PreviewPrint(pageSettings, isReduce, jidoAll, from, to);
            if (isPreview)
            {
                // A preview also hands the document to the base viewer; the document is returned
                // in both cases.
                base.CreatePreviewViewerDocument(document);
            }
            return document;
        }

        private void Printout()
        {
            using (FrmPrintPage frm = new FrmPrintPage())
            {
                frm.QuatetoCache = _quatetoCache;
                this.PrintCustomInfo.PdfSaveName = this.TitleName;
                frm.PrintCustomInfo = PrintCustomInfo;
                frm.PreviewCloseMode = false;
                frm.ListMode = false;
                // The first document the form shows covers all pupils, with no page settings and
                // no reduction.
                frm.ARDocument = PreviewPrint(null, false, 0, 0, 0);
                // The form calls ReportPrintRequest to rebuild the document with the page
                // settings, preview flag, reduction and pupil range the user chooses.
                frm.ReportPrintRequest += new ReportPrint(this.ReportPrintRequest);
                frm.MyPrintDialog = _PrintDialog;
                // ShowDialog blocks until the form closes, and the using block then disposes it.
                frm.ShowDialog(this);
            }
        }
    }
}
