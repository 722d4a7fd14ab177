/*
 * Builds the data shown in the left navigation pane: the subject list with an enabled flag per
 * class assignment, a class's students with number-prefixed labels, grade and class code lookups,
 * and class assignment rows with display names. Every method works only on its arguments and
 * returns new objects. GetKyokaList and GetJidoDataByClass log any failure and rethrow it wrapped
 * in an ApplicationException. GetRenameListOfClassAssign only logs a warning and returns whatever
 * it built before the failure. The two code lookups have no handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using zaltaZo.Common.Logics;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.Data.Constants;

namespace jalleNo.Common.Logics
{
    /// <summary>
    /// 左ペインロジック基底クラス
    /// </summary>
    public class LeftNaviLogic : BaseLogic, ILeftNaviLogic
    {
        /// <summary>
        /// 教科データの取得
        /// </summary>
        /// <param name="kyokaData">教科データ</param>
        /// <param name="classAssignData">学年・組割当情報</param>
        /// <param name="classCd">組コード</param>
        /// <param name="kyokaUseType">教科使用区分</param>
        /// <returns>教科一覧データ</returns>
        public List<KyokaData> GetKyokaList(
            List<KyokaData> kyokaData,
            List<ClassAssignData> classAssignData,
            int classCd,
            KYOKA_USE_TYPE kyokaUseType)
        {
            var retKyoka = new List<KyokaData>();
            try
            {
                // Only default subjects in ORDERNO order feed the branch that has an assignment
                // row.
                var tempRetKyoka = kyokaData
                    .Where(q => q.IsDefault == 1)
                    .OrderBy(o => o.ORDERNO).ToList();
                    
                // The first assignment row for the class is used; when none exists, the else
                // branch lists every subject, unfiltered and unsorted, as disabled.
                var tgtClassAssign = classAssignData.FirstOrDefault(q => q.CLASS_CD == classCd);
                if (tgtClassAssign != null)
                {
                    // プロパティ名の取得（IsKyokaX　のX　の部分）
                    foreach (KyokaData k in tempRetKyoka.ToList())
                    {
                        string propertyName = "IS_KYOKA_" + k.KYOKA_CD.ToString();
                        // The flag is read by building a property name from the code, so KYOKA_CD
                        // 3 reads IS_KYOKA_3. If no property has that name, GetProperty returns
                        // null and GetValue throws, which the catch wraps. A property that is not
                        // a byte fails the cast.
                        var isKyokaValue = (byte?)tgtClassAssign.GetType().GetProperty(propertyName).GetValue(tgtClassAssign, null);

                        KyokaData newData = new KyokaData();
                        newData.KYOKA_CD = k.KYOKA_CD;
                        newData.KYOKA_NAME = k.KYOKA_NAME;
                        newData.IsDefault = k.IsDefault;
                        newData.IS_MAIN = k.IS_MAIN;
                        newData.IS_OTHER = k.IS_OTHER;
                        newData.IS_TASSEI = k.IS_TASSEI;
                        newData.IsDefault = k.IsDefault;
                        newData.IS_TUUTI = k.IS_TUUTI;
                        newData.GAKUNEN_USE_LIST = k.GAKUNEN_USE_LIST;

                        var kyokaProperty = tgtClassAssign.GetType().GetProperty(propertyName);

                        // Class-teacher rows ignore the IS_KYOKA flag and enable a subject when
                        // its GAKUNEN_USE_LIST contains the class's grade. Other rows are enabled
                        // only when the flag equals DEFAULT, so a null flag gives 0.
                        if (tgtClassAssign.CLASS_TYPE_CD == (byte)ClassType.ClassTeacher)
                        {
                            newData.IsEnabled = (byte)(k.GAKUNEN_USE_LIST.Contains(tgtClassAssign.GAKUNEN_CD) ? 1 : 0);
                        }
                        else
                        {
                            newData.IsEnabled = (byte)(isKyokaValue == (byte)KYOKA_USE_TYPE.DEFAULT ? 1 : 0);
                        }
                            
                        retKyoka.Add(newData);
                    }
                }
                else
                {
                    // 基本テーブルが無い場合は
                    // 教科は全て「未使用」とする
                    foreach (KyokaData k in kyokaData.ToList())
                    {
                        // The fallback copies only the code and name, so the other fields keep
                        // their defaults.
                        var newData = new KyokaData();
                        newData.KYOKA_CD = k.KYOKA_CD;
                        newData.KYOKA_NAME = k.KYOKA_NAME;
                        newData.IsEnabled = 0;
                        retKyoka.Add(newData);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("教科の取得処理に失敗しました。", ex);
            }

            return retKyoka;
        }

        /// <summary>
        /// 児童データ情報の取得
        /// </summary>
        /// <param name="dc">コンテキスト</param>
        /// <param name="classCd">組コード</param>
        public List<JidoData> GetJidoDataByClass(ConfigDataContext dc, int classCd)
        {
            var model = new List<JidoData>();
            try
            {
                List<JIDO_DAT> jidoList = dc.JIDO_DAT.FindLlstByClassCd(classCd);
                // Rows with a non-zero TENSYUTU are left out, and the rest are ordered by
                // SYUSSEKI_BANGO.
                var retJidoData = jidoList.Where(q => q.TENSYUTU == 0)
                                       .OrderBy(o => o.SYUSSEKI_BANGO)
                                       .ToList();
                foreach (JIDO_DAT n in retJidoData)
                {
                    var mdl = new JidoData();
                    var bango = n.SYUSSEKI_BANGO.ToString();
                    // A one-digit number gets a leading space so labels line up: 5 gives " 5 Name"
                    // and 12 gives "12 Name". Three digits or more are not padded.
                    if (bango.Length < 2)
                    {
                        bango = " " + bango;
                    }
                    mdl.JIDO_CD = n.JIDO_CD;
                    mdl.CLASS_CD = n.CLASS_CD;
                    mdl.JIDO_NAME = n.JIDO_NAME;
                    mdl.JIDO_NAME_BANGO = bango + " " + n.JIDO_NAME;
                    mdl.JIDO_NAME_KANA = n.JIDO_NAME_KANA;
                    mdl.SYUSSEKI_BANGO = n.SYUSSEKI_BANGO;
                    mdl.SEIBETU = n.SEIBETU;
                    mdl.BIRTHDAY = n.BIRTHDAY;
                    mdl.JIDO_KANRI_CD = n.JIDO_KANRI_CD;
                    model.Add(mdl);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("児童データ情報の取得処理に失敗しました。", ex);
            }

            return model;
        }

        /// <summary>
        /// 学年番号取得
        /// </summary>
        /// <param name="classSetting">学年・組割当情報</param>
        /// <param name="classCd">組コード</param>
        /// <returns>学年コード</returns>
        public int GetGakunenCode(List<ClassAssignData> classSetting, int classCd)
        {
            // The class must be in the list: with no match, FirstOrDefault returns null and
            // reading GAKUNEN_CD throws, with no catch here.
            return classSetting.FirstOrDefault(q => q.CLASS_CD == classCd).GAKUNEN_CD;
        }

        /// <summary>
        /// 組コード取得
        /// </summary>
        /// <param name="classSetting">学年・組割当情報</param>
        /// <param name="gakunenCd">学年コード</param>
        /// <returns>組コード</returns>
        public int GetClassCode(List<ClassAssignData> classSetting, int gakunenCd)
        {
            int code = 0;

            // The first class of that grade in list order is returned, or 0 when the grade has
            // none.
            var tgt = classSetting.FirstOrDefault(q => q.GAKUNEN_CD == gakunenCd);
            if (tgt != null)
            {
                code = tgt.CLASS_CD;
            }

            return code;
        }

        /// <summary>
        /// 学年・組割当一覧のクラス名を変更する
        /// </summary>
        /// <param name="classAssignData">学年・組割当情報</param>
        /// <returns>クラス名を変更した学年・組割当一覧</returns>
        public List<ClassAssignData> GetRenameListOfClassAssign(List<ClassAssignData> classAssignData)
        {
            // クラス名を変更した後のリストの格納オブジェクト
            var renameClassAssignList = new List<ClassAssignData>();
            try
            {
                // Rows are sorted by grade, then CLASS_ID, and copied into new objects, so the
                // input rows are never changed here.
                foreach (ClassAssignData n in classAssignData.OrderBy(o => o.GAKUNEN_CD).ThenBy(o => o.CLASS_ID).ToList())
                {
                    var rename = new ClassAssignData();

                    // A null name becomes a single space: grade 2 with "1組" gives "2年1組", and
                    // grade 2 with null gives "2年 ".
                    var classNameSuffix = n.CLASS_NAME != null ? n.CLASS_NAME : " ";

                    rename.CLASS_CD = n.CLASS_CD;
                    rename.CLASS_ID = n.CLASS_ID;
                    rename.CLASS_NAME = n.GAKUNEN_CD + "年" + classNameSuffix;
                    rename.CLASS_NAME_ONLY = n.CLASS_NAME_ONLY;
                    rename.TEACHER_CD = n.TEACHER_CD;
                    rename.GAKUNEN_CD = n.GAKUNEN_CD;
                    rename.CLASS_ID = n.CLASS_ID;
                    rename.CLASS_TYPE_CD = n.CLASS_TYPE_CD;
                    rename.IS_KYOKA_1 = n.IS_KYOKA_1;
                    rename.IS_KYOKA_2 = n.IS_KYOKA_2;
                    rename.IS_KYOKA_3 = n.IS_KYOKA_3;
                    rename.IS_KYOKA_4 = n.IS_KYOKA_4;
                    rename.IS_KYOKA_5 = n.IS_KYOKA_5;
                    rename.IS_KYOKA_6 = n.IS_KYOKA_6;
                    rename.IS_KYOKA_7 = n.IS_KYOKA_7;
                    rename.IS_KYOKA_8 = n.IS_KYOKA_8;
                    rename.IS_KYOKA_9 = n.IS_KYOKA_9;
                    rename.IS_KYOKA_10 = n.IS_KYOKA_10;
                    rename.IS_KYOKA_11 = n.IS_KYOKA_11;
                    renameClassAssignList.Add(rename);
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, and the rows copied before the failure are returned. A
                // null input makes OrderBy throw, so an empty list comes back.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return renameClassAssignList;
        }
    }
}
