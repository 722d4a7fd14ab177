using System.Collections.Generic;
using System.Data;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using quateto.Common.Logics;
using zaltaZo.Common.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.Shien.Logics;

namespace quateto.Shien.Logics
{
    /// <summary>
    /// Wrapper for the individual print (個別支援カードプリント): the unit grid, the print data built
    /// for the chosen unit and its sending to the print service. Every method forwards to the
    /// business logic created from the logic id.
    /// </summary>
    public class SienKobetsuPrintLogic
    {
        private ISienKobetsuPrintLogic sienKobetsuPrintLogicBl;

        public SienKobetsuPrintLogic(BLCLSID logicId)
        {
            sienKobetsuPrintLogicBl = (ISienKobetsuPrintLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        /// <summary>
        /// Must run before the column methods, whose sizes use the scale data set here.
        /// </summary>
        public void SetScaleOfGrid(CurrentSettingValues setting)
        {
            sienKobetsuPrintLogicBl.SetScaleOfGrid(setting);
        }

        /// <summary>上段グリッド(説明欄)のカラムを作成</summary>
        public void AddDataColumnLeft(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light)
        {
            FormCommonLogic.AddUnboundGridColumn(sienKobetsuPrintLogicBl.AddDataColumnTop(), band, rightAdjust, !light, isTotal, light);
        }

        /// <summary>下段グリッド(単元一覧)のカラムを作成</summary>
        public void AddDataColumnLeftB(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light)
        {
            FormCommonLogic.AddUnboundGridColumn(sienKobetsuPrintLogicBl.AddDataColumnBottom(), band, rightAdjust, !light, isTotal, light);
        }

        public DataTable GetTangenDataTable(List<TangenData> tangenData, CurrentSettingValues settings,
            List<JidoData> jidoData, List<TOKUTEN_DAT> tokutenData, List<TOKUTEN_SYOSETUMON_DAT> tokutenSyosetumonData,
            List<TANGEN_SYOSETUMON_DAT> tangenSyosetumonData)
        {
            return sienKobetsuPrintLogicBl.GetTangenDataTable(tangenData, settings, jidoData, tokutenData, tokutenSyosetumonData, tangenSyosetumonData);
        }

        public SendHeaderData CreateSendData(DataRow selectRow, int nendo, int tangenCount)
        {
            return sienKobetsuPrintLogicBl.CreateSendData(selectRow, nendo, tangenCount);
        }

        public SendJidoData CreateSendingJidoData(bool needName, List<TangenData> tangenList,
            List<TOKUTEN_DAT> jidoTokutenDB, List<JidoData> jidoList, List<TOKUTEN_SYOSETUMON_DAT> tokutenSyosetumonList,
            List<TANGEN_SYOSETUMON_DAT> tangenSyosetumonList, List<DataRow> selectedTangenRows,
            CurrentSettingValues settings)
        {
            return sienKobetsuPrintLogicBl.CreateSendingJidoData(needName, tangenList, jidoTokutenDB, jidoList,
                tokutenSyosetumonList, tangenSyosetumonList, selectedTangenRows, settings);
        }

        public string GetJsonData(SendHeaderData header, SendJidoData data)
        {
            return sienKobetsuPrintLogicBl.GetJsonData(header, data);
        }

        public string CreateCryptData(string jsonData)
        {
            return sienKobetsuPrintLogicBl.CreateCryptData(jsonData);
        }

        public DataTable GetExplanatoryText(Image sampleImage)
        {
            return sienKobetsuPrintLogicBl.GetExplanatoryText(sampleImage);
        }

        /// <summary>
        /// Sends the print data to the print service; false when sending failed.
        /// </summary>
        public bool PostPrintData(BLCLSID id, SendHeaderData header, SendJidoData data)
        {
            return sienKobetsuPrintLogicBl.PostPrintData(id, header, data);
        }
    }
}
