/*
 * Moves one school year's special-activity ratings between TOKUBETU_KATUDO_DAT records and
 * worksheet columns 13 to 16, one column for each activity type code 1 to 4. Output looks up the
 * record for the year and type and writes its HYOKA. Input parses each column and creates one
 * record for each cell that holds an integer. No reflection is used: the type code alone ties a
 * column to a record.
 */
using System.Collections.Generic;
using System.Linq;

using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using zaltaZo.Data.Constants;

namespace jalleNo.TsuchihyoOutput.Logics.ExcelYourokuData.KodoTokubetuSheet
{
    /// <summary>
    /// 学年における特別活動を持つクラス
    /// </summary>
    public class TokubetuKatudoRecord : IRecord
    {
        //-----データロード・セーブの定義定数-----
        private List<RecordElement> recordElementList;
        //-----データロード・セーブの定義定数-----
        /// <summary>
        /// つくったやつ
        /// </summary>
        public TokubetuKatudoRecord()
        {
            //要素マッピングの定義
            recordElementList = new List<RecordElement>
            {
                //-----要素名ベースの定義-----
                new RecordElement { Column = 13 , DataTypeCd = 1 },
                new RecordElement { Column = 14 , DataTypeCd = 2 },
                new RecordElement { Column = 15 , DataTypeCd = 3 },
                new RecordElement { Column = 16 , DataTypeCd = 4 },
                //-----要素名ベースの定義-----
            };
        }
        /// <summary>
        /// エクセルへ出力する
        /// </summary>
        /// <param name="target">出力先オブジェクト</param>
        /// <param name="gakunenRow">学年の行番号</param>
        public void OutputData(ExcelWrap target, int gakunenRow, YourokuItiranDataOfJido youroku, int gakunenCd)
        {
            //-----1行分出力-----
            foreach (RecordElement recordElement in recordElementList)
            {
                // If several records share the year and type, only the first one in list order is
                // written.
                TOKUBETU_KATUDO_DAT recordData = youroku.TokubetuKatudoData.Where(
                    dat => dat.GAKUNEN_CD == gakunenCd
                        && dat.TOKUBETU_KATUDO_TYPE_CD == recordElement.DataTypeCd).FirstOrDefault();
                if (recordData != null)
                {
                    // A null or zero rating writes nothing and leaves the cell as it was; input,
                    // however, turns a cell holding "0" into a record with HYOKA 0.
                    if (recordData.HYOKA != null && recordData.HYOKA != 0)
                    {
                        //評価が全くない値であれば、出力しない
                        target.SetValueToSheet(gakunenRow, recordElement.Column, recordData.HYOKA.Value);
                    }
                }
            }
            //-----1行分出力-----
        }
        /// <summary>
        /// エクセルから読み込む
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        public YourokuItiranDataOfJido InputData(ExcelWrap target, int gakunenRow, int gakunenCd, int jidoCd)
        {
            YourokuItiranDataOfJido ret = new YourokuItiranDataOfJido();
            //-----1行分処理-----
            TOKUBETU_KATUDO_DAT gakkiDat = null;
            string cColumn;//読み込み文字
            int tryParsedValue;//変換終了した値
            //モデルの要素回しだす
            foreach (RecordElement recordElement in recordElementList)
            {
                // A fresh record is made for each column, so each added entry is a separate object
                // even when several columns parse.
                gakkiDat = new TOKUBETU_KATUDO_DAT();

                //エクセルから値を読み込む
                cColumn = target.GetCell(gakunenRow, recordElement.Column).ToString();
                tryParsedValue = 0;

                // An empty or non-numeric cell creates no record for that type; for example, "3"
                // gives HYOKA 3, and a blank cell is skipped.
                if (int.TryParse(cColumn, out tryParsedValue))
                {
                    gakkiDat.JIDO_CD = jidoCd;
                    gakkiDat.GAKUNEN_CD = gakunenCd;
                    // Every imported rating is tagged with the same term constant, GakkiCdYouroku.
                    gakkiDat.GAKKI_CD = Constants.GakkiCdYouroku;
                    gakkiDat.TOKUBETU_KATUDO_TYPE_CD = recordElement.DataTypeCd;
                    gakkiDat.HYOKA = tryParsedValue;
                    ret.TokubetuKatudoData.Add(gakkiDat);
                }
            }
            //-----1行分処理-----

            return ret;
        }
    }
}
