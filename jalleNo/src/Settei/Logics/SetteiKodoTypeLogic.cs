/*
 * Supplies the item names and description texts for a report card's behaviour-record section,
 * keyed by grade. The built-in list of ten items is the fallback. GetCustomTypeDataXML turns the
 * caller's settings element into a list for the current grade, or into the built-in items when
 * there is nothing saved or a reset is asked for. When it uses the built-in items, it fills each
 * description from kodo_default_kanten.xml beside the executable. SetCustomTypeDataXML writes an
 * edited list back into the same element, replacing only that grade's entries, so the two methods
 * read and write one shared attribute layout.
 */
using System;
using System.Xml.Linq;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using zaltaZo.Base.Extensions;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Utils;
using zaltaZo.Settei.Logics;
using zaltaZo.Data.Entities;

namespace jalleNo.Settei.Logics
{
    /// <summary>
    /// ロジック：通知表行動の記録の項目名ロジッククラス
    /// </summary>
    public class SetteiKodoTypeLogic : SetteiCustomTypeLogic, ISetteiKodoTypeLogic
    {
        #region 定数
        /// <summary>
        /// カスタムタイプ名初期値
        /// </summary>
        private const string DefaultHeaderName = "行動の記録の項目名";
        #endregion

        #region 変数
        /// <summary>
        /// 項目設定初期値
        /// </summary>
        SetteiProperty setteiProperty = new SetteiProperty();
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SetteiKodoTypeLogic()
        {
            //カスタムタイプ名初期化
            this.setteiProperty.CaptionName = DefaultHeaderName;
            // The caption and the custom header name both start as the same default name, so
            // nothing is blank before any setting is loaded.
            this.CustomHeaderName = DefaultHeaderName;
        }
        #endregion

        #region カスタム項目一覧取得
        /// <summary>
        /// カスタム項目リスト取得処理
        /// </summary>
        /// <remarks>
        /// 行動の記録の項目の初期値リストを返します
        /// </remarks>
        /// <returns></returns>
        public override List<UserCustomKomokuData> GetDefaultCustomTypeDataTypeList()
        {
            // The ten codes run from 1 to 10, and each ORDERNO equals its code, so the default
            // display order follows the code order.
            var list = new UserCustomKomokuData[]
                {
                    new UserCustomKomokuData() { CUSTOM_TYPE_CD = 1,  CUSTOM_TYPE_NAME = "基本的な生活習慣", ORDERNO = 1 },
                    new UserCustomKomokuData() { CUSTOM_TYPE_CD = 2,  CUSTOM_TYPE_NAME = "健康・体力の向上", ORDERNO = 2  },
                    new UserCustomKomokuData() { CUSTOM_TYPE_CD = 3,  CUSTOM_TYPE_NAME = "自主・自律", ORDERNO = 3  },
                    new UserCustomKomokuData() { CUSTOM_TYPE_CD = 4,  CUSTOM_TYPE_NAME = "責任感", ORDERNO = 4  },
                    new UserCustomKomokuData() { CUSTOM_TYPE_CD = 5,  CUSTOM_TYPE_NAME = "創意工夫", ORDERNO = 5  },
                    new UserCustomKomokuData() { CUSTOM_TYPE_CD = 6,  CUSTOM_TYPE_NAME = "思いやり・協力", ORDERNO = 6  },
                    new UserCustomKomokuData() { CUSTOM_TYPE_CD = 7,  CUSTOM_TYPE_NAME = "生命尊重・自然愛護", ORDERNO = 7  },
                    new UserCustomKomokuData() { CUSTOM_TYPE_CD = 8,  CUSTOM_TYPE_NAME = "勤労・奉仕", ORDERNO = 8  },
                    new UserCustomKomokuData() { CUSTOM_TYPE_CD = 9,  CUSTOM_TYPE_NAME = "公正・公平", ORDERNO = 9  },
                    new UserCustomKomokuData() { CUSTOM_TYPE_CD = 10, CUSTOM_TYPE_NAME = "公共心・公徳心", ORDERNO = 10  }
                };
            // A new list is returned on each call, so a caller can change it without altering
            // later defaults.
            return list.ToList();
        }
        #endregion

        /// <summary>
        /// デフォルトの通知表行動の記録の項目名説明文取得
        /// </summary>
        /// <returns></returns>
        public XElement GetTuutiKodoKantenTextData()
        {
            // Stays null when loading fails, and callers treat null as having no default texts.
            XElement gakunenXelm = null;
            try
            {
                //ファイルパス作成
                string path = Path.Combine(Application.StartupPath, "kodo_default_kanten.xml");
                // GetSettingXML is the inherited loader; any exception it throws, such as for an
                // unreadable file, is caught below.
                gakunenXelm = this.GetSettingXML(path);
            }
            catch (Exception ex)
            {
                // Only a warning is logged, because a missing text file should still leave the
                // item names usable, just with empty descriptions.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return gakunenXelm;
        }

        #region XML関係処理
        /// <summary>
        /// カスタムタイプ設定用データ生成
        /// </summary>
        /// <remarks>
        /// カスタムの名称が初期値の場合の処理
        /// 設定ファイルがなかった場合も初期値で返す
        /// </remarks>
        /// <param name="xelm">カスタムの設定情報</param>
        /// <param name="defaultTypeData">項目設定初期値</param>
        /// <returns>カスタムタイプ設定用データ</returns>
        public List<UserCustomKomokuData> GetCustomTypeDataXML(XElement xelm, List<UserCustomKomokuData> defaultTypeData, CurrentSettingValues setting, bool initFlag)
        {
            //戻り値用：項目を格納するリスト
            List<UserCustomKomokuData> komokuSetting = new List<UserCustomKomokuData>();

            // Any failure below, including a missing attribute or a non-numeric value in
            // int.Parse, is logged and rethrown as an ApplicationException.
            try
            {
                //取得した子要素の中に情報があるかチェック
                bool isAnySetting = false;
                //要素の存在チェック
                if (xelm != null && xelm.Elements("setting").Where(q => q.Attribute("gakunencd").Value == setting.GakunenCd.ToString()).Count() > 0) isAnySetting = true;

                // The default-text file is read here, before the branch, and is then used only
                // when building the defaults.
                XElement gakunenXelm = this.GetTuutiKodoKantenTextData();

                //設定がない場合は初期値を取得して返す
                if (isAnySetting == false || initFlag == true)
                {
                    // 名称をデフォルト値で作成
                    foreach (var r in defaultTypeData.OrderBy(o => o.ORDERNO).ToList())
                    {
                        // An item keeps an empty description when the text file is absent or has
                        // no enabled entry for its code.
                        var customText = string.Empty;
                        // デフォルト説明文を取得
                        if (gakunenXelm != null)
                        {
                            // 該当説明文を取得
                            var f = gakunenXelm.Elements("setting").Where(q => q.Attribute("kantencd").Value == r.CUSTOM_TYPE_CD.ToString() && q.Attribute("enable").Value == "true").OrderBy(o => o.Attribute("orderno").Value).FirstOrDefault();
                            // The orderno sort compares strings, so the first enabled entry in
                            // that text order wins when one code has several.
                            if (f != null) customText = f.Attribute("text").Value;
                        }

                        //リストに格納
                        komokuSetting.Add(new UserCustomKomokuData()
                        {
                            GAKUNEN_CD = setting.GakunenCd,
                            CUSTOM_TYPE_CD = r.CUSTOM_TYPE_CD,
                            CUSTOM_TYPE_NAME = r.CUSTOM_TYPE_NAME,
                            CUSTOM_TYPE_TEXT = customText,
                            IS_USE = 1,
                            ORDERNO = r.ORDERNO
                        });
                    }

                }
                else
                {
                    // 設定情報から作成
                    foreach (var k in xelm.Elements("setting").Where(q => q.Attribute("gakunencd").Value == setting.GakunenCd.ToString()).OrderBy(o => o.Attribute("orderno").Value))
                    {
                        //リストに格納
                        komokuSetting.Add(new UserCustomKomokuData()
                        {
                            GAKUNEN_CD = int.Parse(k.Attribute("gakunencd").Value),
                            CUSTOM_TYPE_CD = int.Parse(k.Attribute("id").Value),
                            CUSTOM_TYPE_NAME = k.Attribute("value").Value,
                            CUSTOM_TYPE_TEXT = k.Attribute("text") != null ? k.Attribute("text").Value : string.Empty,
                            IS_USE = (k.Attribute("enable").Value == "true") ? (byte)1 : (byte)0,
                            ORDERNO = int.Parse(k.Attribute("orderno").Value)
                        });
                    }
                }
            }

            catch (Exception ex)
            {
                // The original exception stays as the inner exception, so its details are kept for
                // the caller.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                //エラー時は例外
                throw new ApplicationException("行動の記録項目の取得に失敗しました。", ex);
            }

            // The list is empty only when the grade has saved setting elements but none of them
            // produce items.
            return komokuSetting;
        }

        /// <summary>
        /// カスタムタイプ設定データをXMLに反映
        /// </summary>
        /// <remarks>
        /// 該当学年の設定を削除してから追加する
        /// </remarks>
        /// <param name="xelm">カスタムの設定情報</param>
        /// <param name="customTypeData">カスタムタイプ設定用データ</param>
        /// <returns>処理結果</returns>
        public override bool SetCustomTypeDataXML(XElement xelm, List<UserCustomKomokuData> customTypeData, CurrentSettingValues setting)
        {
            // This becomes true only when the removal and every addition finish without an
            // exception.
            bool ret = false;
            // The element is changed in place, and this method does not save it anywhere.
            try
            {
                // 全クリアは該当年次のみにします
                xelm.Elements("setting").Where(q => q.Attribute("gakunencd").Value == setting.GakunenCd.ToString()).Remove();
                // Deletion uses setting.GakunenCd, while each added element takes its gakunencd
                // from r.GAKUNEN_CD. These match when the list came from GetCustomTypeDataXML for
                // the same grade. ToList iterates over a copy of the list.
                foreach (var r in customTypeData.ToList())
                {
                    //XMLに項目追加
                    var additem = new XElement("setting",
                        new XAttribute("gakunencd", r.GAKUNEN_CD.ToString()),
                        new XAttribute("id", r.CUSTOM_TYPE_CD.ToString()),
                        new XAttribute("value", r.CUSTOM_TYPE_NAME),
                        new XAttribute("text", r.CUSTOM_TYPE_TEXT.ToNullOrString(true)),
                        new XAttribute("enable", (r.IS_USE == 1) ? "true" : "false"),
                        new XAttribute("orderno", r.ORDERNO.ToString("00"))
                    );
                    // The orderno attribute is written with two digits, so ORDERNO 2 becomes "02".
                    // The string sort on reading then puts "02" before "10", matching numeric
                    // order from 0 to 99.
                    xelm.Add(additem);
                }
                // If an exception occurs partway through, the grade's old elements are already
                // removed and only the items added so far remain.
                ret = true;
            }
            catch (Exception ex)
            {
                // Unlike reading, a write failure is not rethrown, and the false return is the
                // only signal.
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            // Returns true when all items were written, and false after a logged failure.
            return ret;
        }
        #endregion
    }
}
