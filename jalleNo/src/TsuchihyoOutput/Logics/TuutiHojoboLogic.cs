/*
 * Builds the report-support book data by running the report table build and then writing youroku
 * values onto the same rows, and fills the report setting values into the rows of the given
 * children.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using zaltaZo.TsuchihyoOutput.Logics;

namespace jalleNo.TsuchihyoOutput.Logics
{
    /// <summary>
    /// 通知表_補助簿 BLロジック
    /// 通知表の項目に、通知表設定(表題・学校名など)と要録(学期コード 99)の評価を合わせた、児童ごとのデータを作ります。
    /// </summary>
    public class TuutiHojoboLogic : TuutiSidoLogic, ITuutiHojoboLogic
    {
        /// <summary>
        /// 補助簿のデータ (レイアウトの項目ごとに、通知表・通知表設定・要録の値)
        /// </summary>
        public DataTable GetHojyoboData(TuutiCacheDataOfClass tuutiCahceData, string[] fileNames, List<JidoData> jidoData,
            TuutiSetteiData tuutiSetteiData, CurrentSettingValues setting)
        {
            // The rows and columns come from the report layout first; SetSidoYourokuData then
            // writes youroku values onto those rows, filling only columns that the layout already
            // has.
            DataTable hojyobo = GetTuutiData(tuutiCahceData, fileNames, jidoData, tuutiSetteiData, setting);
            SetSidoYourokuData(ref hojyobo, tuutiCahceData, jidoData, setting);
            return hojyobo;
        }

        /// <summary>
        /// 児童の行に、通知表設定の値(表題・校長名・学校名・年度・修了日)を設定します。
        /// </summary>
        public void SetTuutiData(ref DataTable tuutiData, TuutiCacheDataOfClass tuutiCahceData, List<JidoData> jidoData,
            TuutiSetteiData tuutiSetteiData, CurrentSettingValues setting)
        {
            foreach (DataRow row in tuutiData.Rows)
            {
                int jidoCd = Convert.ToInt32(row["JIDO_CD"]);
                // Rows of children outside jidoData keep their values.
                if (!jidoData.Any(q => q.JIDO_CD == jidoCd))
                {
                    continue;
                }
                // A copy of the loop variable, because a foreach variable cannot be passed by ref.
                DataRow dr = row;
                SetTuutiData("TITLE_NAME", tuutiSetteiData.TUUTI_TITLE, tuutiData, ref dr);
                SetTuutiData("KOCYO_NAME", tuutiSetteiData.KOCYO_NAME, tuutiData, ref dr);
                SetTuutiData("GAKKO_NAME", tuutiSetteiData.GAKKO_NAME, tuutiData, ref dr);
                SetTuutiData("NENDO_GENGOU", tuutiSetteiData.NENDO_GENGOU, tuutiData, ref dr);
                SetTuutiData("NENDO_WAREKI", tuutiSetteiData.NENDO_WAREKI, tuutiData, ref dr);
                // Joined as gengou + wareki + " 年度", so parts G and 5 give "G5 年度"; each call
                // writes only when the layout has that column.
                SetTuutiData("NENDO_NAME", tuutiSetteiData.NENDO_GENGOU + tuutiSetteiData.NENDO_WAREKI + " 年度", tuutiData, ref dr);
                SetTuutiData("SYURYO_YEAR", tuutiSetteiData.SYURYO_YEAR, tuutiData, ref dr);
                SetTuutiData("SYURYO_MONTH", tuutiSetteiData.SYURYO_MONTH, tuutiData, ref dr);
                SetTuutiData("SYURYO_DAY", tuutiSetteiData.SYURYO_DAY, tuutiData, ref dr);
            }
        }
    }
}
