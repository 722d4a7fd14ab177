/*
 * Builds column layouts for an evaluation grid, finds child score and evaluation rows, keeps
 * per-subject lock records and turns key input into allowed values. SetScaleOfGrid must run before
 * AddDataColumnLeft and AddDataColumnLeftB, because both read sizes and font sizes from the
 * gridScaleData it creates. The column builders return AddGridColumnSetting lists that place
 * entries by OriginXY and SpanXY pairs, and pageType and HyoteiStageCd choose their captions. The
 * lock methods read the cached lock list in AppCache and return new lists without writing back to
 * the cache. GetWordToValue, GetRepeatWord and GetMessageOfValidation all take their allowed
 * values from GetArrayOfValidationKey.
 */
using zaltaZo.Base.Extensions;
using zaltaZo.Common;
using zaltaZo.Common.Misc;
using zaltaZo.Data;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using zaltaZo.Data.Enums;
using zaltaZo.TsuchihyoInput.Logics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace jalleNo.TsuchihyoInput.Logics
{
    /// <summary>
    /// 評価計数管理画面のロジック
    /// </summary>
    public partial class HyokaGakusyuItiranLogic : HyokaBaseLogic, IHyokaGakusyuItiranLogic
    {
        /// <summary>
        /// _xml情報の生徒グループ情報のIndex値と実際のヘッダー情報テーブルに格納されている学力グループ情報の差分の数
        /// </summary>
        private const int DifferenceOfXmlGakkiCd = 3;

        /// <summary>
        /// 無効な値を表すIndex値
        /// </summary>
        private const int InvalidCd = -1;

        protected const int HanteiCode = 9;

        /// <summary>
        /// 現在表示中の教科の入力ロック値に、何らかの変更がかかったか読み取るフラグ
        /// </summary>
        protected Boolean isKyokaDataLock;
        /// <summary>
        /// グリッドのサイズ設定
        /// </summary>
        public override void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // Each call replaces any earlier gridScaleData, so sizes follow the latest setting.
            // Every value except the dummy width (1) and narrow height (21) picks its large-font
            // or normal variant from IsLargeFontMode; for example, the name column is 180 wide in
            // large-font mode and 120 otherwise.
            this.gridScaleData = new GridScaleData();

            // ダミー列の幅
            this.gridScaleData.DUMMY_WIDTH = 1;

            // 生徒名列の幅
            this.gridScaleData.JIDO_NAME_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 180 : 120;

            // 番号の幅
            this.gridScaleData.SYUSSEKIBANGO_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 45 : 30;

            //学期列の幅
            this.gridScaleData.GAKKI_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 68 : 45;

            //その他の列
            this.gridScaleData.DEFAULT_WIDTH = setting.AppRecodeData.IsLargeFontMode ? 35 : 25;

            // 通常行の高さ
            this.gridScaleData.DEFAULT_HEIGHT = setting.AppRecodeData.IsLargeFontMode ? 36 : 24;

            // 狭い行の高さ
            this.gridScaleData.NARROW_HEIGHT = 21;

            // 氏名列の文字サイズ
            this.gridScaleData.FONT_SIZE_JIDO_NAME = setting.AppRecodeData.IsLargeFontMode ? 14 : 9;

            // 番号列の文字サイズ
            this.gridScaleData.FONT_SIZE_SYUKKETU_BANGO = setting.AppRecodeData.IsLargeFontMode ? 14 : 9;

            // キャプションの文字サイズ
            this.gridScaleData.FONT_SIZE_CAPTION = setting.AppRecodeData.IsLargeFontMode ? 14 : 9;

            // 点数列の文字サイズ
            this.gridScaleData.FONT_SIZE_SCORE = setting.AppRecodeData.IsLargeFontMode ? 16 : 11;

            // 観点名見出しの拡張高さ
            this.gridScaleData.WIDEN_HEIGHT = setting.AppRecodeData.IsLargeFontMode ? 41 : 34;

        }

        /// <summary>
        /// Grid用：左寄せデータ用のカラム設定を行います。
        /// </summary>
        /// <returns></returns>
        public List<AddGridColumnSetting> AddDataColumnLeft()
        {
            // 列ヘッダ
            var titlesOnEachPage = new string[][] {
            new string[]{ "JIDO_NAME", "名　前" },
            new string[]{ "GAKKI_NAME", "学　期" }};

            // 情報保持
            var headerCaption = this.pageType == PAGE_INPUT_TYPE.ITIRAN
                ? titlesOnEachPage[0] : titlesOnEachPage[1];

            // Entries are placed by OriginXY as {slot, row level}: subject header at row 0,
            // viewpoint header at row 1, and the number and name columns at row 2.
            var columnStructure = new List<AddGridColumnSetting>();

            // i is the horizontal slot; it stays 0 for the subject, viewpoint and number entries,
            // then moves to 1 for the name column.
            Int32 i = 0;
            // Both branches build the same three header entries. The only difference is that the
            // subject header reads "教科 / 入力ロック" on the list page (ITIRAN), and "教科"
            // for every other page type.
            switch (this.pageType)
            {
                case PAGE_INPUT_TYPE.ITIRAN:
                    // The subject header spans two slots (SpanXY {2,1}), so it sits over both the
                    // number column at slot 0 and the name column at slot 1.
                    columnStructure.Add(new AddGridColumnSetting
                    {
                        ColumnName = "HEAD_KYOKA",
                        HeaderCaption = "教科 / 入力ロック",
                        OriginXY = new int[] { i, 0 },
                        SpanXY = new int[] { 2, 1 },
                        PreferredLabelSizeWH = new Size(this.gridScaleData.DUMMY_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                        LabelPosition = InfragisticsLabelPosition.None,
                        HeaderTextHAlign = InfragisticsHAlign.Center,
                        TextHAlign = InfragisticsHAlign.Center,
                        HeaderBackColor = Color.LightCyan,
                        HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                    });
                    // The viewpoint header is tall enough for vertical viewpoint names:
                    // DEFAULT_HEIGHT * 5 + WIDEN_HEIGHT, which is 24 * 5 + 34 = 154 in normal mode
                    // and 36 * 5 + 41 = 221 in large-font mode.
                    columnStructure.Add(new AddGridColumnSetting
                    {
                        ColumnName = "HEAD_TANEGEN_NAME",
                        HeaderCaption = "観点名",
                        OriginXY = new int[] { i, 1 },
                        SpanXY = new int[] { 2, 1 },
                        PreferredLabelSizeWH = new Size(this.gridScaleData.DUMMY_WIDTH, this.gridScaleData.DEFAULT_HEIGHT * 5 + this.gridScaleData.WIDEN_HEIGHT),
                        LabelPosition = InfragisticsLabelPosition.None,
                        HeaderTextHAlign = InfragisticsHAlign.Center,
                        TextHAlign = InfragisticsHAlign.Center,
                        HeaderBackColor = Color.LightCyan,
                        HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                    });
                    // The number column is read-only, with yellow cells and the label on the left,
                    // and it is 30 wide normally or 45 in large-font mode, with the matching font
                    // size.
                    columnStructure.Add(new AddGridColumnSetting
                    {
                        ColumnName = "SYUSSEKI_BANGO",
                        HeaderCaption = "番号",
                        OriginXY = new int[] { i, 2 },
                        SpanXY = new int[] { 1, 1 },
                        PreferredLabelSizeWH = new Size(this.gridScaleData.SYUSSEKIBANGO_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                        PreferredCellSizeWH = new Size(this.gridScaleData.SYUSSEKIBANGO_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                        LabelPosition = InfragisticsLabelPosition.Left,
                        HeaderTextHAlign = InfragisticsHAlign.Center,
                        TextHAlign = InfragisticsHAlign.Center,
                        HeaderBackColor = Color.LightCyan,
                        BackColor = Color.LightYellow,
                        IsReadOnly = true,
                        HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                        CellFontSize = this.gridScaleData.FONT_SIZE_SYUKKETU_BANGO,
                    });
                    break;
                default:
                    columnStructure.Add(new AddGridColumnSetting
                    {
                        ColumnName = "HEAD_KYOKA",
                        HeaderCaption = "教科",
                        OriginXY = new int[] { i, 0 },
                        SpanXY = new int[] { 2, 1 },
                        PreferredLabelSizeWH = new Size(this.gridScaleData.DUMMY_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                        LabelPosition = InfragisticsLabelPosition.None,
                        HeaderTextHAlign = InfragisticsHAlign.Center,
                        TextHAlign = InfragisticsHAlign.Center,
                        HeaderBackColor = Color.LightCyan,
                        HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                    });
                    columnStructure.Add(new AddGridColumnSetting
                    {
                        ColumnName = "HEAD_TANEGEN_NAME",
                        HeaderCaption = "観点名",
                        OriginXY = new int[] { i, 1 },
                        SpanXY = new int[] { 2, 1 },
                        PreferredLabelSizeWH = new Size(this.gridScaleData.DUMMY_WIDTH, this.gridScaleData.DEFAULT_HEIGHT * 5 + this.gridScaleData.WIDEN_HEIGHT),
                        LabelPosition = InfragisticsLabelPosition.None,
                        HeaderTextHAlign = InfragisticsHAlign.Center,
                        TextHAlign = InfragisticsHAlign.Center,
                        HeaderBackColor = Color.LightCyan,
                        HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                    });
                    columnStructure.Add(new AddGridColumnSetting
                    {
                        ColumnName = "SYUSSEKI_BANGO",
                        HeaderCaption = "番号",
                        OriginXY = new int[] { i, 2 },
                        SpanXY = new int[] { 1, 1 },
                        PreferredLabelSizeWH = new Size(this.gridScaleData.SYUSSEKIBANGO_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                        PreferredCellSizeWH = new Size(this.gridScaleData.SYUSSEKIBANGO_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                        LabelPosition = InfragisticsLabelPosition.Left,
                        HeaderTextHAlign = InfragisticsHAlign.Center,
                        TextHAlign = InfragisticsHAlign.Center,
                        HeaderBackColor = Color.LightCyan,
                        BackColor = Color.LightYellow,
                        IsReadOnly = true,
                        HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                        CellFontSize = this.gridScaleData.FONT_SIZE_SYUKKETU_BANGO,
                    });
                    break;
            }
            i++;
            // 氏名欄
            columnStructure.Add(new AddGridColumnSetting
            {
                ColumnName = "JIDO_NAME",
                HeaderCaption = headerCaption[1],
                OriginXY = new int[] { i, 2 },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(this.gridScaleData.JIDO_NAME_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                PreferredCellSizeWH = new Size(this.gridScaleData.JIDO_NAME_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Left,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Left,
                HeaderBackColor = Color.LightCyan,
                BackColor = Color.LightYellow,
                IsReadOnly = true,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION,
                CellFontSize = this.gridScaleData.FONT_SIZE_JIDO_NAME,
            });

            #region 自動配置のための事前準備

            // 列幅自動計算のための情報収集準備///////////
            // 送信元のデータのカラム名リストアップ
            var exceptColumnNames = new string[] { "JIDO_NAME", "SYUSSEKI_BANGO" };
            // 送信元のデータの型
            var entityType = typeof(JidoData);

            // 送信元のデータのプロパティ群
            var srcProps = entityType.GetProperties();

            // 送信元のプロパティを一つずつ取り出す
            var rows = columnStructure;
            // Reflection lists the public properties of JidoData. Each one except JIDO_NAME and
            // SYUSSEKI_BANGO, which already have visible columns above, gets an entry with
            // InnerFlg set and an empty caption. rows is the same list as columnStructure, so
            // these entries come after the visible ones in the returned list.
            foreach (var srcProp in srcProps)
            {
                // 上で挙げたカラムを除外
                if (!exceptColumnNames.Contains(srcProp.Name))
                {
                    // 上記リストアップしたカラム以外はここで自動でカラム追加
                    rows.Add(new AddGridColumnSetting
                    {
                        ColumnName = srcProp.Name,
                        HeaderCaption = string.Empty,
                        InnerFlg = true,
                    });
                }
            }
            /////////////////////////

            #endregion

            return columnStructure;
        }

        /// <summary>
        /// Grid用：左寄せデータ用のカラム設定を行います。
        /// </summary>
        /// <returns></returns>
        public List<AddGridColumnSetting> AddDataColumnLeftB(CurrentSettingValues setting)
        {
            // Builds five stacked count rows at slot 0. The row level j also indexes the caption
            // array, so row 0 uses cap[0], row 1 uses cap[1], and so on up to row 4.
            var columnStructure = new List<AddGridColumnSetting>();
            Int32 i = 0;
            Int32 j = 0;

            // One frame covers the number and name columns together, less one pixel: 30 + 120 - 1
            // = 149 in normal mode and 45 + 180 - 1 = 224 in large-font mode.
            Int32 frameWidth = this.gridScaleData.SYUSSEKIBANGO_WIDTH + this.gridScaleData.JIDO_NAME_WIDTH - 1;

            var cap = new string[5];
            // Stage 5 fills all five captions and stage 4 fills four. Any other value, including
            // 3, fills three and leaves the last two empty; for example, stage 4 gives row 3 the
            // caption "1の個数" and row 4 only "の個数".
            switch (setting.HyoteiStageCd)
            {
                case 5:
                    cap = new string[] { "A・5", "B・4", "C・3", "2", "1" };
                    break;
                case 4:
                    cap = new string[] { "A・4", "B・3", "C・2", "1", "" };
                    break;
                default:
                    cap = new string[] { "A・3", "B・2", "C・1", "", "" };
                    break;
            }

            // ヘッダ部
            columnStructure.Add(new AddGridColumnSetting
            {
                ColumnName = "HEAD_TOTAL_KANTEN_5",
                HeaderCaption = string.Format("{0}の個数", cap[j]),
                OriginXY = new int[] { i, j },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(this.gridScaleData.DUMMY_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                PreferredCellSizeWH = new Size(frameWidth, this.gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Left,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.LightCyan,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
            });
            // j advances the row level and the caption index together, so each following entry
            // goes one row lower and takes the next caption.
            j++;
            columnStructure.Add(new AddGridColumnSetting
            {
                ColumnName = "HEAD_TOTAL_KANTEN_4",
                HeaderCaption = string.Format("{0}の個数", cap[j]),
                OriginXY = new int[] { i, j },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(this.gridScaleData.DUMMY_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                PreferredCellSizeWH = new Size(frameWidth, this.gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Left,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.LightCyan,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
            });
            j++;
            columnStructure.Add(new AddGridColumnSetting
            {
                ColumnName = "HEAD_TOTAL_KANTEN_A",
                HeaderCaption = string.Format("{0}の個数", cap[j]),
                OriginXY = new int[] { i, j },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(this.gridScaleData.DUMMY_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                PreferredCellSizeWH = new Size(frameWidth, this.gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.Left,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.LightCyan,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
            });

            j++;
            // Row 3 carries the name HEAD_TOTAL_KANTEN_B but shows cap[3], for example "2の個数" at
            // stage 5. It is marked inner when the stage is 3 or less, because cap[3] is empty
            // then.
            columnStructure.Add(new AddGridColumnSetting
            {
                InnerFlg = setting.HyoteiStageCd <= 3,
                ColumnName = "HEAD_TOTAL_KANTEN_B",
                HeaderCaption = string.Format("{0}の個数", cap[j]),
                OriginXY = new int[] { i, j },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(this.gridScaleData.DUMMY_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                PreferredCellSizeWH = new Size(frameWidth, this.gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.None,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.LightCyan,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
            });
            j++;
            // Row 4 shows cap[4], and it is marked inner at stage 4 or less. Only stage 5 shows
            // it, with the caption "1の個数".
            columnStructure.Add(new AddGridColumnSetting
            {
                InnerFlg = setting.HyoteiStageCd <= 4,
                ColumnName = "HEAD_TOTAL_KANTEN_C",
                HeaderCaption = string.Format("{0}の個数", cap[j]),
                OriginXY = new int[] { i, j },
                SpanXY = new int[] { 1, 1 },
                PreferredLabelSizeWH = new Size(this.gridScaleData.DUMMY_WIDTH, this.gridScaleData.DEFAULT_HEIGHT),
                PreferredCellSizeWH = new Size(frameWidth, this.gridScaleData.DEFAULT_HEIGHT),
                LabelPosition = InfragisticsLabelPosition.None,
                HeaderTextHAlign = InfragisticsHAlign.Center,
                TextHAlign = InfragisticsHAlign.Center,
                HeaderBackColor = Color.LightCyan,
                HeaderFontSize = this.gridScaleData.FONT_SIZE_CAPTION
            });

            j++;
            return columnStructure;
        }
        /// <summary>
        /// 画面種別。一覧入力(ITIRAN)で始まり、児童別・要録の派生クラスが書き換えます。
        /// </summary>
        protected PAGE_INPUT_TYPE pageType = PAGE_INPUT_TYPE.ITIRAN;

        /// <summary>
        /// 評価データから、児童・学期・教科・観点が一致する評価を取得します。無い場合は null。
        /// </summary>
        public virtual JidoTokutenData GetKantenHyokaData(List<JidoTokutenData> hyokaList, int jidoCd, int currentGakkiCd, int kyokaCd, KantenData kanten)
        {
            // All four keys must match, and FirstOrDefault returns the first such row, so any
            // later duplicates are ignored. Because && short-circuits, kanten is read only for
            // rows that already match child, subject and term; a null kanten throws only when such
            // a row exists. Each row's JidoData is read first, for every row checked.
            return hyokaList.FirstOrDefault(q => q.JidoData.JIDO_CD == jidoCd && q.KYOKA_CD == kyokaCd && q.GAKKI_CD == currentGakkiCd && q.KANTEN_CD == kanten.KANTEN_CD);
        }

        /// <summary>
        /// 得点データから、児童・学期・教科が一致するデータを取得します。無い場合は null。
        /// 観点ごとの値は、呼出元が TotatudoList から取ります。
        /// </summary>
        protected virtual JidoTokutenData GetKantenTokutenData(List<JidoTokutenData> tokutenList, int jidoCd, int gakkiCd, int kyokaCd, KantenData kanten)
        {
            // Matches on child, subject and term only. The result is the first row for that child,
            // term and subject, whichever viewpoint it belongs to.
            return tokutenList.FirstOrDefault(q => q.JidoData.JIDO_CD == jidoCd && q.KYOKA_CD == kyokaCd && q.GAKKI_CD == gakkiCd);
        }

        /// <summary>
        /// 同じ教科の中に、学期と観点コードが同じ観点が２つ以上あれば true。
        /// </summary>
        protected bool hasDuplicatedKanten(List<KantenData> kantenList, KyokaData kyoka)
        {
            // Only the given subject's viewpoints are grouped. For example, two of them with
            // GAKKI_CD 1 and KANTEN_CD 2 give true, but the same pair in two different subjects
            // does not.
            return kantenList.Where(q => q.KYOKA_CD == kyoka.KYOKA_CD)
                             .GroupBy(q => new { q.GAKKI_CD, q.KANTEN_CD })
                             .Any(g => g.Count() > 1);
        }

        /// <summary>
        /// 児童ごとの集計列を全児童分合計します。順に A, B, C, 5, 4, 3, 2, 1 の件数。
        /// </summary>
        protected int[] TotalCount(System.Data.DataTable gaksyuDataTable)
        {
            // The key order fixes the result layout: total[0] is the A count, total[3] is the 5
            // count and total[7] is the 1 count. Each key is read from a column named
            // TOTAL_JIDO_COUNT_ plus the key, and the DataTable indexer throws if that column is
            // missing.
            string[] keys = { "A", "B", "C", "5", "4", "3", "2", "1" };
            int[] total = new int[keys.Length];
            // An empty table returns eight zeros. Values that IsNullValue reports as null add 0,
            // and any other value goes through Convert.ToInt32.
            foreach (System.Data.DataRow row in gaksyuDataTable.Rows)
            {
                for (int i = 0; i < keys.Length; i++)
                {
                    object value = row["TOTAL_JIDO_COUNT_" + keys[i]];
                    total[i] += value.IsNullValue() ? 0 : Convert.ToInt32(value);
                }
            }
            return total;
        }

        /// <summary>
        /// 教科ロックデータを取得します。指定学期以前で最も新しい学期のロック状態を、指定学期の行として返します。
        /// ロックデータが無ければ空のリスト。
        /// </summary>
        public List<KYOKA_LOCK_DAT> SelectKyokaLockRecord(int classCd, int gakkiCd)
        {
            // A null cached list is treated as empty, so the method returns an empty list rather
            // than failing.
            var lockSource = AppCache.GetInstance().AppConfigInfo.IsKyokaLockList ?? new List<KYOKA_LOCK_DAT>();
            // Keeps only rows for this class at the requested term or earlier, so a lock set in an
            // earlier term can carry forward.
            var classRows = lockSource.Where(q => q.CLASS_CD == classCd && q.GAKKI_CD <= gakkiCd).ToList();
            if (classRows.Count == 0)
            {
                return new List<KYOKA_LOCK_DAT>();
            }
            // Example: the class has rows for terms 1 and 2 and term 3 is requested, so the term 2
            // rows are chosen. Each is rebuilt through KYOKA_LOCK_DAT(q) with GAKKI_CD set to 3.
            // The assignment changes only the new object, not the cached row.
            int latestGakkiCd = classRows.Max(q => q.GAKKI_CD);
            return classRows.Where(q => q.GAKKI_CD == latestGakkiCd)
                            .Select(q => new KYOKA_LOCK_DAT(q) { GAKKI_CD = gakkiCd })
                            .ToList();
        }

        /// <summary>
        /// 学年で使う教科ごとに、ロックしていない初期ロックデータを作成します。
        /// </summary>
        public List<KYOKA_LOCK_DAT> SetInitLockData(int gakunenCd, int classCd, int gakkiCd)
        {
            // The teacher code comes from the cached config. Each subject that
            // GetKyokaEachOfGakunen returns for this grade gets one row with LOCK false for the
            // given class and term.
            int teacherCd = AppCache.GetInstance().AppConfigInfo.TEACHER_CD;
            return GetKyokaEachOfGakunen()
                .Where(q => q.GAKUNEN_CD == gakunenCd)
                .Select(q => new KYOKA_LOCK_DAT
                {
                    TEACHER_CD = teacherCd,
                    KYOKA_CD = q.KYOKA_CD,
                    GAKKI_CD = gakkiCd,
                    CLASS_CD = classCd,
                    LOCK = false
                })
                .ToList();
        }

        /// <summary>
        /// キャッシュの教科ロックデータのうち、保存した担任・クラス・学期の行を保存した内容に置き換えたリストを返します。
        /// </summary>
        protected List<KYOKA_LOCK_DAT> UpdateKyokaLockRecord(List<KYOKA_LOCK_DAT> kyokaLockList)
        {
            // A null cached list is treated as empty, so the result then holds only the saved
            // rows.
            var lockSource = AppCache.GetInstance().AppConfigInfo.IsKyokaLockList ?? new List<KYOKA_LOCK_DAT>();
            // Collects the distinct teacher, class and term keys that appear in the saved list.
            var saved = kyokaLockList.Select(q => new { q.TEACHER_CD, q.CLASS_CD, q.GAKKI_CD }).Distinct().ToList();
            // Drops every cached row whose teacher, class and term match any saved key, including
            // rows for subjects not in the saved list. This way a saved set fully replaces that
            // teacher, class and term, and no old row stays beside it.
            var result = lockSource.Where(q => !saved.Any(s => s.TEACHER_CD == q.TEACHER_CD && s.CLASS_CD == q.CLASS_CD && s.GAKKI_CD == q.GAKKI_CD)).ToList();
            // The saved rows go at the end as new objects built through KYOKA_LOCK_DAT(q). The
            // merged list is returned only; the cache itself is not changed here.
            result.AddRange(kyokaLockList.Select(q => new KYOKA_LOCK_DAT(q)));
            return result;
        }

        /// <summary>
        /// 入力キーを評価値に変換します。評価列(isHyoka)は A・B・C、評定列は評定段階までの数字、
        /// どちらも「-」「/」を受け付けます。それ以外は null。
        /// </summary>
        public string GetWordToValue(char k, bool isHyoka, CurrentSettingValues setting)
        {
            // Upper-casing lets a lower-case key match, so 'b' becomes "B".
            string word = char.ToUpperInvariant(k).ToString();
            // "-" and "/" are returned for both column kinds, before the allowed keys are checked.
            if (word == "-" || word == "/")
            {
                return word;
            }
            // The allowed keys decide the final answer, so a value that fits the column kind is
            // still rejected unless GetArrayOfValidationKey lists it.
            string[] validKeys = GetArrayOfValidationKey(setting);
            bool isLetter = word == "A" || word == "B" || word == "C";
            // An evaluation column takes only A, B or C, and a grade column takes only digits.
            // char.IsDigit also accepts non-ASCII Unicode digits, and those are then checked
            // against the allowed keys like any other input.
            if (isHyoka ? isLetter : (!isLetter && char.IsDigit(k)))
            {
                return validKeys.Contains(word) ? word : null;
            }
            return null;
        }

        /// <summary>
        /// ダブルクリックで次の評価値に進めます。評価列は A→B→C→空、評定列は評定段階から 1 まで下がって空、
        /// 空からは先頭の値になります。
        /// </summary>
        public string GetRepeatWord(string w, bool isHyoka, CurrentSettingValues setting)
        {
            // Keeps the allowed keys in their given order, either only A, B and C or only strings
            // made entirely of digits.
            List<string> cycle = GetArrayOfValidationKey(setting)
                .Where(q => isHyoka ? (q == "A" || q == "B" || q == "C") : q.All(char.IsDigit))
                .ToList();
            // The empty string at the end lets the value clear once, after the last value, before
            // starting over from the first.
            cycle.Add(string.Empty);
            // A null input counts as empty. A value not in the cycle gives index -1, which wraps
            // to the first entry. Example: the cycle [A, B, C, ""] with "C" gives index 2 and
            // returns ""; with "" it gives index 3, and (3 + 1) % 4 = 0 returns "A".
            int index = cycle.IndexOf(w ?? string.Empty);
            return cycle[(index + 1) % cycle.Count];
        }

        /// <summary>
        /// 入力できる値を知らせるメッセージを作成します。
        /// </summary>
        public string GetMessageOfValidation(CurrentSettingValues setting)
        {
            // The allowed keys are joined with "・" in the order GetArrayOfValidationKey returns
            // them.
            return "入力できる値は " + string.Join("・", GetArrayOfValidationKey(setting)) + " です。";
        }
    }
}
