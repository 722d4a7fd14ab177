/*
 * Sets up an Infragistics grid's columns and row heights from column definitions returned by a
 * business-logic object, and fills each custom item's "_99" cell by joining the per-term text
 * found for each row's JIDO_CD. The constructor takes the logic object the base class already
 * holds and views it as IHyokaSogoGakusyuJikanYourokuItiranLogic. Every member except
 * GridCopyGakkiAllToYouroku forwards to that one object, some through an IBaseLogic cast.
 * GridCopyGakkiAllToYouroku works only on the grid and the lists passed in, using the fixed term
 * table in gakkiList and the term-system code in the settings.
 */
using quateto.Common.Logics;
using zaltaZo.Base.Extensions;
using zaltaZo.Data.Entities;
using zaltaZo.TsuchihyoInput.Logics;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System.Drawing;
using zaltaZo.Data.Constants;

namespace quateto.TsuchihyoInput.Logics
{
    public class HyokaSogoGakusyuJikanYourokuItiranLogic : HyokaSogoGakusyuJikanItiranLogic
    {
        /// <summary>
        /// The base class's logic object seen through the derived interface; set once in the
        /// constructor and used by every forwarding member.
        /// </summary>
        IHyokaSogoGakusyuJikanYourokuItiranLogic hyokaSogoGakusyuJikanYourokuItiranLogicBl;
        /// <summary>
        /// Fixed term table grouped by GAKKI_TYPE_CD: code 3 has three terms (codes 1 to 3) and
        /// code 2 has two (codes 4 and 5). Each group also carries a Constants.GakkiCdYouroku
        /// entry, which GridCopyGakkiAllToYouroku filters out. Order within a group sets the order
        /// in which term text is joined.
        /// </summary>
        zaltaZo.Data.Entities.GakkiData[] gakkiList = new[] {
            new zaltaZo.Data.Entities.GakkiData(){GAKKI_TYPE_CD = 3, GAKKI_CD = Constants.GakkiCdYouroku, GAKKI_NAME = "要録"},
            new zaltaZo.Data.Entities.GakkiData(){GAKKI_TYPE_CD = 3, GAKKI_CD = 1, GAKKI_NAME = "1学期"},
            new zaltaZo.Data.Entities.GakkiData(){GAKKI_TYPE_CD = 3, GAKKI_CD = 2, GAKKI_NAME = "2学期"},
            new zaltaZo.Data.Entities.GakkiData(){GAKKI_TYPE_CD = 3, GAKKI_CD = 3, GAKKI_NAME = "3学期"},
            new zaltaZo.Data.Entities.GakkiData(){GAKKI_TYPE_CD = 2, GAKKI_CD = Constants.GakkiCdYouroku, GAKKI_NAME = "要録"},
            new zaltaZo.Data.Entities.GakkiData(){GAKKI_TYPE_CD = 2, GAKKI_CD = 4, GAKKI_NAME = "前期"},
            new zaltaZo.Data.Entities.GakkiData(){GAKKI_TYPE_CD = 2, GAKKI_CD = 5, GAKKI_NAME = "後期"}
        };

        public HyokaSogoGakusyuJikanYourokuItiranLogic(zaltaZo.Data.Enums.BLCLSID logicId)
            : base(logicId)
        {
            // An explicit cast, so the constructor throws InvalidCastException if the object the
            // base class built for logicId does not implement this interface.
            this.hyokaSogoGakusyuJikanYourokuItiranLogicBl = (IHyokaSogoGakusyuJikanYourokuItiranLogic) this.hyokaSogoGakusyuJikanItiranLogicBl;
        }

        public void AddDataColumnLeft(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, XElement xelm, CurrentSettingValues setting)
        {
            var rowSpan = 0;
            var size = new Size();
            // The logic object returns the column definitions together with how many stacked lines
            // one row spans and the size of one line.
            var columnCollections = this.hyokaSogoGakusyuJikanYourokuItiranLogicBl.AddDataColumnLeft(xelm, setting, out rowSpan, out size);

            // light is passed both negated and as is, so the two flags given to
            // AddUnboundGridColumn always differ.
            FormCommonLogic.AddUnboundGridColumn(columnCollections, band, rightAdjust, !light, isTotal, light);
            // Row height is one line's height times the line count, e.g. 18 × 3 = 54.
            band.Override.DefaultRowHeight = size.Height * rowSpan;
        }

        public void AddDataColumnRight(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, List<zaltaZo.Data.Entities.UserCustomKomokuData> customType, XElement xelm, CurrentSettingValues setting)
        {
            List<zaltaZo.Data.Entities.GakkiData> gakki;
            var size = new Size();
            // Here the line count comes from the term list the logic object hands back rather than
            // from an explicit span.
            var columnCollections = this.hyokaSogoGakusyuJikanYourokuItiranLogicBl.AddDataColumnRight(customType, xelm, setting, out gakki, out size);

            FormCommonLogic.AddUnboundGridColumn(columnCollections, band, rightAdjust, !light, isTotal, light);
            // With three terms and a line height of 20 each row becomes 60 tall; an empty term
            // list gives height 0.
            band.Override.DefaultRowHeight = size.Height * gakki.Count;
        }

        public DataTable GetGakkiListData(CurrentSettingValues setting)
        {
            return this.hyokaSogoGakusyuJikanYourokuItiranLogicBl.GetGakkiListData(setting);
        }

        public DataTable GetJidoData(List<JidoData> jidoData, CurrentSettingValues setting)
        {
            return this.hyokaSogoGakusyuJikanYourokuItiranLogicBl.GetJidoData(jidoData, setting);
        }

        public DataTable CreateCustomTuutiKomokuForGridData(List<zaltaZo.Data.Entities.JidoSidoTuutiData> jidoSidoTuutiData, List<zaltaZo.Data.Entities.UserCustomKomokuData> customTypeData, List<zaltaZo.Data.Entities.JidoData> jidoData, CurrentSettingValues setting, bool isJidoAll)
        {
            return this.hyokaSogoGakusyuJikanYourokuItiranLogicBl.CreateCustomTuutiKomokuForGridData(jidoSidoTuutiData, customTypeData, jidoData, setting, isJidoAll);
        }

        public void GridCopyGakkiAllToYouroku(UltraGrid grid, List<zaltaZo.Data.Entities.JidoSidoTuutiData> data, List<zaltaZo.Data.Entities.UserCustomKomokuData> customType, CurrentSettingValues setting)
        {
            // Keeps the terms of the term system named by setting.GakkiseiCd, minus the summary
            // entry. GakkiseiCd 3 yields codes 1, 2 and 3, and GakkiseiCd 2 yields codes 4 and 5.
            // Any other value yields nothing, so no cell is written.
            var sho_gakki = gakkiList.Where(q => q.GAKKI_TYPE_CD == setting.GakkiseiCd && q.GAKKI_CD != Constants.GakkiCdYouroku).ToList();

            try
            {
                string text, suffix;
                foreach (UltraGridRow row in grid.Rows)
                {
                    foreach (var custom in customType.ToList())
                    {
                        // text is reset for each row and custom item, so each cell gets only its
                        // own terms.
                        text = "";
                        var customCd = custom.CUSTOM_TYPE_CD.ToString();
                        foreach (var gakki in sho_gakki.ToList())
                        {
                            var list = data;
                            // Finds the first entry for this term, this row's JIDO_CD (parsed from
                            // the cell text each time the predicate runs) and this custom item;
                            // further matches are ignored.
                            var naiyoItem = list.FirstOrDefault(q => q.GAKKI_CD == gakki.GAKKI_CD && q.JIDO_CD == int.Parse(row.Cells["JIDO_CD"].Text) && q.CUSTOM_TYPE_CD == custom.CUSTOM_TYPE_CD);
                            if (null != naiyoItem)
                            {
                                suffix = naiyoItem.NAIYO_CUSTOM.ToNullOrString(true);
                                // Empty contents are skipped, so a term with no text leaves no
                                // blank line.
                                if (suffix != "")
                                {
                                    // Each piece ends with a line break. For example, term texts A
                                    // and C with B empty give A, newline, C, newline. The trailing
                                    // break is kept in the stored value.
                                    text = text + suffix + Environment.NewLine;
                                }
                            }
                        }
                        // Only this check ignores the trailing breaks. When nothing was joined,
                        // the existing cell value is left unchanged rather than cleared.
                        if (text.TrimEnd('\r', '\n') != "")
                        {
                            // The target column name is built from the custom type code plus the
                            // suffix _99, e.g. code 12 writes NAIYO_CUSTOM_12_99.
                            row.Cells["NAIYO_CUSTOM_" + customCd + "_99"].Value = text;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the whole copy at that point and is only logged as a warning.
                // Examples are a JIDO_CD cell that is not an integer or a missing target column.
                // Rows already handled keep their new values and later rows stay untouched.
                zaltaZo.Common.Utils.LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        public zaltaZo.Data.Enums.ResultEnumStatus SetSogoGakusyuJikanData(zaltaZo.Data.Models.TsuchihyoDataContext dc, DataTable customGridData, CurrentSettingValues setting)
        {
            return this.hyokaSogoGakusyuJikanYourokuItiranLogicBl.SetSogoGakusyuJikanData(dc, customGridData, setting);
        }

        public string GetXMLPathOfYourokuHyokaItemSetting(string fileName)
        {
            // These members reach the logic object through IBaseLogic, so it must implement that
            // interface too or the cast throws when they are called.
            return ((zaltaZo.Common.Logics.IBaseLogic)this.hyokaSogoGakusyuJikanYourokuItiranLogicBl).GetXMLPathOfYourokuHyokaItemSetting(fileName);
        }

        public List<DataLockData> GetDataLockList(string dataLock)
        {
            return ((zaltaZo.Common.Logics.IBaseLogic)this.hyokaSogoGakusyuJikanYourokuItiranLogicBl).GetDataLockList(dataLock);
        }

        public XElement GetYourokuReportSettingXML(string pageCode, CurrentSettingValues setting)
        {
            return ((zaltaZo.Common.Logics.IBaseLogic)this.hyokaSogoGakusyuJikanYourokuItiranLogicBl).GetYourokuReportSettingXML(pageCode, setting);
        }
    }
}
