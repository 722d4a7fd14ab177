using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using zaltaZo.Common.Misc;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.TsuchihyoInput.Logics;

namespace jalleNo.TsuchihyoInput.Logics
{
    /// <summary>
    /// 学習の記録_要録一覧入力 BLロジック
    /// 要録の学習の記録(児童ごとの学期と要録の行)を、クラス全員分の一覧で扱います。
    /// </summary>
    public class HyokaGakusyuYourokuItiranLogic : HyokaGakusyuYourokuLogic, IHyokaGakusyuYourokuItiranLogic
    {
        /// <summary>
        /// 学期制の学期 (要録の行を含む)
        /// </summary>
        private List<GakkiData> GetGakkiDataOfSetting(CurrentSettingValues setting)
        {
            return gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd).ToList();
        }

        /// <summary>
        /// 動的列の追加（左）。gakkiCount は児童１人あたりの行数(学期と要録)。
        /// </summary>
        public List<AddGridColumnSetting> AddDataColumnLeft(CurrentSettingValues setting, out int gakkiCount)
        {
            gakkiCount = GetGakkiDataOfSetting(setting).Count;
            return AddDataColumnLeft();
        }

        /// <summary>
        /// 動的列の追加（右：観点・評価・評定）。gakkiData は行になる学期。
        /// </summary>
        public List<AddGridColumnSetting> AddDataColumnRight(List<KyokaHasKantenData> kyokaHasKantenData, CurrentSettingValues setting, out List<GakkiData> gakkiData)
        {
            gakkiData = GetGakkiDataOfSetting(setting);
            return AddDataColumnRight(kyokaHasKantenData, setting);
        }

        /// <summary>
        /// 動的列の追加（右下：集計）。gakkiData は行になる学期。
        /// </summary>
        public List<AddGridColumnSetting> AddDataColumnRightB(List<KyokaHasKantenData> kyokaHasKantenData, CurrentSettingValues setting, out List<GakkiData> gakkiData, DataTable gakushudata)
        {
            gakkiData = GetGakkiDataOfSetting(setting);
            return AddDataColumnRightB(kyokaHasKantenData, setting, gakushudata);
        }

        /// <summary>
        /// 入力後のグリッドデータの、児童ごとの集計を数え直します。
        /// </summary>
        public DataTable UpdateGridData(DataTable gakushudata)
        {
            ReTotalCountEachOfJido(gakushudata);
            return gakushudata;
        }

        /// <summary>
        /// Excel 出力の列。HANTEI_LEFT では教科ごとに評定の列を教科の先頭に置き、観点の列を右へずらします。
        /// </summary>
        public List<AddGridColumnSetting> AddDataColumnExcel(List<KyokaHasKantenData> kyokaHasKantenData, CurrentSettingValues setting, EXCELOUTEPUT_TYPE xlsType, out List<GakkiData> gakkiData)
        {
            gakkiData = GetGakkiDataOfSetting(setting);
            var convKyokaData = GetKyokaEachOfGakunen().Where(q => q.GAKUNEN_CD == setting.GakunenCd).ToList();
            var columns = AddDataColumnExcel(kyokaHasKantenData, convKyokaData, setting);
            if (xlsType != EXCELOUTEPUT_TYPE.HANTEI_LEFT)
            {
                return columns;
            }
            foreach (var kyoka in kyokaHasKantenData)
            {
                string kyokaCd = kyoka.KYOKA_CD.ToString("0");
                var head = columns.FirstOrDefault(q => q.ColumnName == "HEAD_KYOKA_" + kyokaCd);
                if (head == null || head.OriginXY == null || head.SpanXY == null)
                {
                    continue;
                }
                int left = head.OriginXY[0];
                int right = left + head.SpanXY[0];
                Func<AddGridColumnSetting, bool> isHantei = q => q.ColumnName == "HANTEI_" + kyokaCd || q.ColumnName == "HEAD_HANTEI_" + kyokaCd;
                foreach (var column in columns.Where(q => q.OriginXY != null && q != head && q.OriginXY[0] >= left && q.OriginXY[0] < right))
                {
                    column.OriginXY = new int[] { isHantei(column) ? left : column.OriginXY[0] + 1, column.OriginXY[1] };
                }
            }
            return columns;
        }

        /// <summary>
        /// 児童の一覧 (組・児童コード・出席番号・名前・年度)
        /// </summary>
        public DataTable GetJidoData(List<JidoData> jidoData, CurrentSettingValues setting)
        {
            var table = new DataTable();
            table.Columns.Add("CLASS_CD", typeof(int));
            table.Columns.Add("JIDO_CD", typeof(int));
            table.Columns.Add("SYUSSEKI_BANGO", typeof(int));
            table.Columns.Add("JIDO_NAME", typeof(string));
            table.Columns.Add("NENDO", typeof(int));
            foreach (var jido in jidoData.OrderBy(q => q.SYUSSEKI_BANGO))
            {
                table.Rows.Add(jido.CLASS_CD, jido.JIDO_CD, (object)jido.SYUSSEKI_BANGO ?? DBNull.Value, jido.JIDO_NAME, setting.Nendo);
            }
            return table;
        }

        /// <summary>
        /// クラス全員分の学習の記録データ。isTotalCount のとき児童ごとの集計も数えます。
        /// </summary>
        public DataTable CreateHanteiForGridData(List<KyokaHasKantenData> kyokaHasKantenData, List<JidoTokutenData> jidoTotatudoData, List<JidoTokutenData> jidoKanitaiData, List<JidoTokutenData> jidoHyokaHanteiData, List<HyokakijyunData> hyokaKijyunData, List<JidoData> jidoData, CurrentSettingValues setting, bool isTotalCount)
        {
            var table = CreateHanteiForGridData(kyokaHasKantenData, jidoTotatudoData, jidoKanitaiData, jidoHyokaHanteiData, hyokaKijyunData, jidoData, setting);
            if (isTotalCount)
            {
                ReTotalCountEachOfJido(table);
            }
            return table;
        }
    }
}
