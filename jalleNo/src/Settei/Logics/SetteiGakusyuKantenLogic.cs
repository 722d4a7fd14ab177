/*
 * Builds and saves per-grade, per-subject viewpoint (kanten) settings kept as "setting" elements
 * in XML. GetCustomTypeDataXML reads the entries for the current grade and TuutiKyokaCd from the
 * given XML. On first display, or when no such entries exist, it builds them instead from
 * kantenData plus text taken from GetTuutiGakusyuKantenTextData. SetCustomTypeDataXML replaces
 * those entries in place, writing the same attributes the reader parses, so both methods must
 * agree on attribute names and formats.
 */
using jalleNo.Common.Logics;
using zaltaZo.Base.Extensions;
using System;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Linq;
using zaltaZo.Data.Constants;
using zaltaZo.Settei.Logics;

namespace jalleNo.Settei.Logics
{
    public class SetteiGakusyuKantenLogic : SetteiCustomTypeLogic, ISetteiGakusyuKantenLogic
    {
        public SetteiGakusyuKantenLogic()
        {
            // Field initializers run before the constructor body, so setteiProperty already exists
            // here; its caption and the base header both start as DefaultHeaderName.
            setteiProperty.CaptionName = DefaultHeaderName;

            base.CustomHeaderName = DefaultHeaderName;
        }

        private zaltaZo.Settei.Logics.SetteiProperty setteiProperty = new zaltaZo.Settei.Logics.SetteiProperty();

        /// <summary>
        /// 画面の「観点」のヘッダ部に対する既定値（XMLのデータが認識できない場合に表示）
        /// </summary>
        private const string DefaultHeaderName = "観点名";

        /// <summary>
        /// Returns one UserCustomKomokuData per viewpoint for setting.GakunenCd and
        /// setting.TuutiKyokaCd. initFlag forces a rebuild from kantenData even when saved XML
        /// exists. Any failure is logged and rethrown as ApplicationException.
        /// </summary>
        public List<UserCustomKomokuData> GetCustomTypeDataXML(XElement xelm, List<KantenData> kantenData, CurrentSettingValues setting, bool initFlag)
        {
            var returnValue = new List<UserCustomKomokuData>();

            try
            {
                bool isSettingExists = false;
                if (xelm != null)
                {
                    // Grade and subject match by comparing attribute strings with the settings'
                    // ToString; an element lacking either attribute throws here through .Value.
                    isSettingExists = (xelm.Elements("setting").Where(q => q.Attribute("gakunencd").Value == setting.GakunenCd.ToString() && q.Attribute("kyokacd").Value == setting.TuutiKyokaCd.ToString()).Count() > 0);
                }

                XElement textXelm = GetTuutiGakusyuKantenTextData();

                if (!isSettingExists || initFlag)
                {
                    //初期表示 or 初期表示でなく　かつ　設定がxmlファイルにない場合は通知表情報に設定されている値をセットする。
                    var list = kantenData.Where(q => q.KYOKA_CD == setting.TuutiKyokaCd).OrderBy(o => o.YOROKU_ORDERNO).ToList();
                    foreach (var custom in list.ToList())
                    {
                        string str_setting = string.Empty;
                        //----------基礎基本性質を追加
                        if ((setting.KyokaCd == Constants.KyokaCdSociety || setting.KyokaCd == Constants.KyokaCdForeignLanguage)
                            && (custom.KANTEN_CD == Constants.KantenCdKnowledgeAndSkill_1 || custom.KANTEN_CD == Constants.KantenCdKnowledgeAndSkill_2))
                        {
                            //----------基礎基本性質の追加は処理を飛ばす
                        }
                        else
                        {

                            if (textXelm != null)
                            {
                                // Needs enable exactly "true" and matching subject and viewpoint
                                // codes. The lowest orderno wins in string order. Without a match,
                                // the text stays empty.
                                XElement xe = textXelm.Elements("setting").Where(q => q.Attribute("kyokacd").Value == setting.TuutiKyokaCd.ToString() && q.Attribute("kantencd").Value == custom.KANTEN_CD.ToString() && q.Attribute("enable").Value == "true").OrderBy(o => o.Attribute("orderno").Value).FirstOrDefault();

                                //Selectの設定値とXMLの値が一致する場合は値を設定
                                if (xe != null)
                                {
                                    str_setting = xe.Attribute("text").Value;
                                }
                            }


                            var customTaikenData = new UserCustomKomokuData();
                            customTaikenData.GAKUNEN_CD = setting.GakunenCd;
                            customTaikenData.KYOKA_CD = custom.KYOKA_CD;
                            customTaikenData.CUSTOM_TYPE_CD = custom.KANTEN_CD;
                            customTaikenData.CUSTOM_TYPE_NAME = custom.KANTEN_NAME;
                            customTaikenData.CUSTOM_TYPE_RENAME = custom.KANTEN_NAME;
                            customTaikenData.CUSTOM_TYPE_TEXT = str_setting;
                            customTaikenData.IS_USE = 1;
                            // ORDERNO is one more than kantenData's ORDERNO, and every entry built
                            // on this path starts with IS_USE 1.
                            customTaikenData.ORDERNO = custom.ORDERNO + 1;
                            customTaikenData.GAKKI_CD = custom.GAKKI_CD;
                            returnValue.Add(customTaikenData);
                        }
                    }
                    return returnValue;
                }
                else
                {
                    // orderno sorts as a string. The "00" format written by SetCustomTypeDataXML
                    // keeps this numeric for 0–99: "02" comes before "10", but unpadded "2" would
                    // sort after "10".
                    var EnumValue = xelm.Elements("setting").Where(q => q.Attribute("gakunencd").Value == setting.GakunenCd.ToString() && q.Attribute("kyokacd").Value == setting.TuutiKyokaCd.ToString()).OrderBy(o => o.Attribute("orderno").Value);
                    foreach(var x in EnumValue)
                    {
                        //----------旧データ対策
                        //----------旧XMLファイルには観点のgakkicdが存在しないので、存在チェックを行う。
                        XAttribute a_gakkicd = x.Attribute("gakkicd");

                        // Entries with no gakkicd attribute get XmlGakkiCdNenkan; unparsable
                        // values also fall back to it.
                        int gakkicd = Constants.XmlGakkiCdNenkan;
                        if (a_gakkicd != null)
                        {
                            //----------値がプロパティの範囲外なら、エラーを表示して、保存しない。
                            gakkicd = x.Attribute("gakkicd").Value.ParseInt(Constants.XmlGakkiCdNenkan);
                            // Values below XmlGakkiCdNenkan or above 3 are logged with grade,
                            // subject name, viewpoint and term, and the entry is skipped rather
                            // than returned.
                            if (gakkicd < Constants.XmlGakkiCdNenkan || gakkicd > 3)
                            {
                                int kyokacd = x.Attribute("kyokacd").Value.ParseInt(setting.TuutiKyokaCd);
                                string kantenName = x.Attribute("value").Value;
                                LoggerWrap.Error(string.Format("学期コードに不正な値が入力されています。[学年:{0}] [教科:{1}] [観点:{2}] [学期:{3}]", setting.GakunenCd, hanamaruCache.AppRecodeData.GetKyokaName(kyokacd), kantenName, gakkicd));
                                continue;
                            }
                        }
                        else
                        {
                            gakkicd = Constants.XmlGakkiCdNenkan;
                        }

                        var customTaikenData = new UserCustomKomokuData();
                        // Numeric attributes fall back to the current settings or the default
                        // constants when they don't parse. A missing rename_value reuses value, a
                        // missing text gives empty, and an enable other than "true" gives IS_USE
                        // 0.
                        customTaikenData.GAKUNEN_CD = x.Attribute("gakunencd").Value.ParseInt(setting.GakunenCd);
                        customTaikenData.KYOKA_CD = x.Attribute("kyokacd").Value.ParseInt(setting.TuutiKyokaCd);
                        customTaikenData.CUSTOM_TYPE_CD = x.Attribute("id").Value.ParseInt(Constants.DefaultKantenCd);
                        customTaikenData.ORDERNO = x.Attribute("orderno").Value.ParseInt(Constants.DefaultKantenOrderNumber);
                        customTaikenData.CUSTOM_TYPE_NAME = x.Attribute("value").Value;
                        customTaikenData.CUSTOM_TYPE_RENAME = x.Attribute("rename_value")!= null?x.Attribute("rename_value").Value:x.Attribute("value").Value;
                        customTaikenData.CUSTOM_TYPE_TEXT = x.Attribute("text") != null?x.Attribute("text").Value:string.Empty;
                        customTaikenData.IS_USE = (byte)(x.Attribute("enable").Value == "true" ? 1 : 0);
                        customTaikenData.GAKKI_CD = gakkicd;
                        returnValue.Add(customTaikenData);

                    }
                }

            }
            catch (Exception ex)
            {
                // Covers missing required attributes as well, since .Value on an absent attribute
                // throws.
                LoggerWrap.Error(ex.Message, ex.StackTrace);
                throw new ApplicationException("学習の記録項目の取得に失敗しました。", ex);
            }
            return returnValue;
        }

        /// <summary>
        /// Replaces, in xelm, every entry for the current grade and TuutiKyokaCd with one element
        /// per item. Exceptions are logged and not rethrown.
        /// </summary>
        public override bool SetCustomTypeDataXML(XElement xelm, List<UserCustomKomokuData> customTypeData, CurrentSettingValues setting)
        {
            var returnValue = false;

            try
            {
                // Removal matches the setting's codes, while the new elements take GAKUNEN_CD and
                // KYOKA_CD from each item. Items must carry the same codes for the next call to
                // find and replace them.
                xelm.Elements("setting").Where(q => q.Attribute("gakunencd").Value == setting.GakunenCd.ToString() && q.Attribute("kyokacd").Value == setting.TuutiKyokaCd.ToString()).Remove();

                foreach (var customType in customTypeData.ToList())
                {
                    // orderno is written as two digits so the reader's string ordering matches
                    // numeric order. gakkicd is always written, so the reader does not fall back
                    // to XmlGakkiCdNenkan for these entries.
                    var setelm = new XElement("setting",
                                               new XAttribute("gakunencd", customType.GAKUNEN_CD.ToString()),
                                               new XAttribute("kyokacd", customType.KYOKA_CD.ToString()),
                                               new XAttribute("id", customType.CUSTOM_TYPE_CD.ToString()),
                                               new XAttribute("value", customType.CUSTOM_TYPE_NAME.ToNullOrString(true)),
                                               new XAttribute("rename_value", customType.CUSTOM_TYPE_RENAME.ToNullOrString(true)),
                                               new XAttribute("text", customType.CUSTOM_TYPE_TEXT.ToNullOrString(true)),
                                               new XAttribute("enable", (customType.IS_USE == 1 ? "true" : "false")),
                                               new XAttribute("orderno", customType.ORDERNO.ToString("00")),
                                               new XAttribute("gakkicd", customType.GAKKI_CD.ToString()));
                    // Adds to the caller's element in place; this method does not save the
                    // document.
                    xelm.Add(setelm);
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }

            return returnValue;
        }
    }
}
