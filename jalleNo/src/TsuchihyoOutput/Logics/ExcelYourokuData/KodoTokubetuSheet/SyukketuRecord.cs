/*
 * Moves one school year's attendance between SYUKKETU_DAT records and one worksheet row, using
 * columns 17 to 22. The constructor's mapping list pairs each property name with a column. Both
 * directions look the property up by that name through reflection, so a PropName missing from
 * SYUKKETU_DAT makes GetProperty return null and the following call throw. The note column (type
 * 5) is handled apart from the five day counts. On output it comes from the year's NENKAN record,
 * and on input it becomes a record of its own with term code 9, while the counts share one record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.Data.Constants;

namespace jalleNo.TsuchihyoOutput.Logics.ExcelYourokuData.KodoTokubetuSheet
{
    /// <summary>
    /// 学年での出欠を持つクラス
    /// </summary>
    public class SyukketuRecord : IRecord
    {
        /// <summary>
        /// DataTypeCd that marks the note column; every other code in the mapping is treated as an
        /// integer day count.
        /// </summary>
        private const int SyukketuTypeCdNote = 5;

        //-----データロード・セーブの定義定数-----
        private List<RecordElement> recordElementList;
        //-----データロード・セーブの定義定数-----
        /// <summary>
        /// 作ったやつ
        /// </summary>
        public SyukketuRecord()
        {
            //要素マッピングの定義
            recordElementList = new List<RecordElement>{
            new RecordElement { PropName = "JYUGYO_DAYS" , Column = 17 , DataTypeCd = 0},
            new RecordElement { PropName = "TEISI_DAYS" , Column = 18 , DataTypeCd = 1}, 
            new RecordElement { PropName = "YO_SYUSSEKI_DAYS" , Column = 19 , DataTypeCd = 2}, 
            new RecordElement { PropName = "KESSEKI_KEGA_DAYS" , Column = 20 , DataTypeCd = 3}, 
            new RecordElement { PropName = "SYUSSEKI_DAYS" , Column = 21 , DataTypeCd = 4}, 
            new RecordElement { PropName = "NAIYO" , Column = 22 , DataTypeCd = SyukketuTypeCdNote}//備考
        };
        }
        /// <summary>
        /// エクセルへ出力する
        /// </summary>
        /// <param name="target">出力先オブジェクト</param>
        /// <param name="gakunenRow">学年の行番号</param>
        public void OutputData(ExcelWrap target, int gakunenRow, YourokuItiranDataOfJido youroku, int gakunenCd)
        {
            // These variables are reused on each pass of the loop and reassigned before use.
            SYUKKETU_DAT recordData = null;
            PropertyInfo recordElementProperty = null;
            object objValue = null;
            string strValue = null;
            foreach (RecordElement recordElement in recordElementList)
            {
                // The note is taken from the year's NENKAN record; the counts come from the first
                // record of that year with any other term code, so if there are several such
                // records, only the first in list order is written.
                if (recordElement.DataTypeCd == SyukketuTypeCdNote)
                {
                    //備考の場合
                    recordData = youroku.SyukketuData.Where(
                        dat => dat.GAKUNEN_CD == gakunenCd
                            && dat.GAKKI_CD == (int)GAKKI_TYPE.NENKAN).FirstOrDefault();
                }
                else
                {
                    //備考以外
                    recordData = youroku.SyukketuData.Where(
                        dat => dat.GAKUNEN_CD == gakunenCd
                            && dat.GAKKI_CD != (int)GAKKI_TYPE.NENKAN).FirstOrDefault();
                }
                // When no matching record exists, the cell is not written at all, so any value
                // already in the sheet stays.
                if (recordData != null)
                {
                    recordElementProperty = typeof(SYUKKETU_DAT).GetProperty(recordElement.PropName);
                    objValue = recordElementProperty.GetValue(recordData, null);
                    // A null property value becomes an empty string, which a count column then
                    // turns into 0.
                    strValue = (objValue == null) ? string.Empty : objValue.ToString();
                    if (recordElement.DataTypeCd == SyukketuTypeCdNote)
                    {
                        target.SetValueToSheet(gakunenRow, recordElement.Column, strValue);
                    }
                    else
                    {
                        int intValue = 0;
                        // TryParse leaves 0 on failure, so a null or non-numeric count writes 0;
                        // for example, a null TEISI_DAYS puts 0 in column 18.
                        int.TryParse(strValue, out intValue);
                        target.SetValueToSheet(gakunenRow, recordElement.Column, intValue);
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
            SYUKKETU_DAT syukketuDat = new SYUKKETU_DAT();
            // The note goes to a separate record so that it can carry its own term code.
            SYUKKETU_DAT noteDat = new SYUKKETU_DAT();//備考用
            // Only a parsed count sets this flag; a note alone never adds the counts record.
            bool needToAdd = false;//出欠データを追加する必要があるかどうか
            PropertyInfo recordElementProperty = null;
            string cColumn;//読み込み文字
            int tryParsedValue;//変換終了した値
            //モデルの要素回しだす
            foreach (RecordElement recordElement in recordElementList)
            {
                recordElementProperty = typeof(SYUKKETU_DAT).GetProperty(recordElement.PropName);

                //エクセルから値を読み込む
                cColumn = target.GetCell(gakunenRow, recordElement.Column).ToString();
                // Empty cells are skipped, so the property keeps whatever default the new
                // SYUKKETU_DAT gives it.
                if (!cColumn.Equals(string.Empty))
                {
                    if (recordElement.DataTypeCd == SyukketuTypeCdNote)
                    {
                        //備考の場合
                        recordElementProperty.SetValue(noteDat, cColumn, null);
                    }
                    else
                    {
                        //備考以外の場合
                        tryParsedValue = 0;
                        // Text that is not an integer is dropped without error; for example, "12"
                        // sets 12, but "abc" leaves the property untouched and does not set
                        // needToAdd.
                        if (int.TryParse(cColumn, out tryParsedValue))
                        {
                            recordElementProperty.SetValue(syukketuDat, tryParsedValue, null);
                            needToAdd = true;
                        }
                    }
                }
            }
            // The counts record gets no GAKKI_CD here, so it keeps the entity's default, which is
            // what tells it apart from the note record with code 9.
            if (needToAdd)
            {
                syukketuDat.JIDO_CD = jidoCd;
                syukketuDat.GAKUNEN_CD = gakunenCd;
                syukketuDat.TUKI_CD = Constants.GakkiCdYouroku;
                syukketuDat.IS_USE = 1;
                ret.SyukketuData.Add(syukketuDat);
            }
            // NAIYO is non-null only if the note cell had text, because nothing else on noteDat is
            // set before this check.
            if (noteDat.NAIYO != null)
            {
                //備考登録
                noteDat.JIDO_CD = jidoCd;
                noteDat.GAKUNEN_CD = gakunenCd;
                noteDat.TUKI_CD = Constants.GakkiCdYouroku;
                noteDat.GAKKI_CD = 9;//備考の学期コード
                noteDat.IS_USE = 1;
                ret.SyukketuData.Add(noteDat);
            }
            //-----1行分処理-----

            return ret;
        }
    }
}
