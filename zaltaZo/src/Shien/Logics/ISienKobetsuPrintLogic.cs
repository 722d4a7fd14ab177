using System.Collections.Generic;
using System.Data;
using System.Drawing;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;

namespace zaltaZo.Shien.Logics
{
    /// <summary>
    /// 個別支援シート印刷選択ロジッククラスインターフェース
    /// </summary>
    public interface ISienKobetsuPrintLogic : IBaseLogic, IBLLogic
    {
        #region 支援シートグリッドに渡す左部分のデータ

        /// <summary>
        /// 支援シートグリッドに渡す左部分のヘッダー項目部分
        /// </summary>
        /// <returns>追加項目の列</returns>
        List<AddGridColumnSetting> AddDataColumnTop();

        /// <summary>
        /// 支援シートグリッドに渡す左部分のヘッダー項目部分
        /// </summary>
        /// <returns>追加項目の列</returns>
        List<AddGridColumnSetting> AddDataColumnBottom();

        /// <summary>
        /// グリッドデータ取得
        /// </summary>
        /// <param name="tangenData">短冊データ</param>
        /// <param name="settings">現在の設定情報</param>
        /// <param name="jidoData">児童データ</param>
        /// <param name="tokutenData">得点データ</param>
        /// <param name="tokutenSyosetumonData">問得点データ</param>
        /// <param name="tangenSyosetumonData">短冊得点データ</param>
        /// <returns>取得データ</returns>
        DataTable GetTangenDataTable(List<TangenData> tangenData, CurrentSettingValues settings,
            List<JidoData> jidoData, List<TOKUTEN_DAT> tokutenData, List<TOKUTEN_SYOSETUMON_DAT> tokutenSyosetumonData,
            List<TANGEN_SYOSETUMON_DAT> tangenSyosetumonData
            );

        /// <summary>
        /// 送信個別データ作成
        /// </summary>
        /// <param name="selectRow">選択データ</param>
        /// <param name="nendo">年度</param>
        /// <param name="tangenCount">短冊数</param>
        /// <returns>送信個別データ</returns>
        SendHeaderData CreateSendData(DataRow selectRow, int nendo, int tangenCount);

        /// <summary>
        /// Jsonデータ生成
        /// </summary>
        /// <param name="header">送信個別データ</param>
        /// <param name="data">備考・管内他校平均情報</param>
        /// <returns>Jsonデータ</returns>
        string GetJsonData(SendHeaderData header, SendJidoData data);

        /// <summary>
        /// 送信データの暗号化処理を行う処理
        /// </summary>
        /// <param name="jsonData">
        /// 送信対象のjsonデータ
        /// </param>
        /// <returns>送信対象のjsonデータを暗号化した後の文字列</returns>
        string CreateCryptData(string jsonData);

        /// <summary>
        /// 送信用の備考・管内他校平均情報作成
        /// </summary>
        /// <param name="needName">個人情報フラグ</param>
        /// <param name="tangenList">短冊データ</param>
        /// <param name="jidoTokutenDB">得点データ</param>
        /// <param name="jidoList">児童データ</param>
        /// <param name="tokutenSyosetumonList">問得点データ</param>
        /// <param name="tangenSyosetumonList">短冊得点データ</param>
        /// <param name="selectedTangenRows">短冊行データ</param>
        /// <param name="settings">設定情報</param>
        /// <returns>備考・管内他校平均情報</returns>
        SendJidoData CreateSendingJidoData(bool needName, List<TangenData> tangenList,
            List<TOKUTEN_DAT> jidoTokutenDB, List<JidoData> jidoList, List<TOKUTEN_SYOSETUMON_DAT> tokutenSyosetumonList,
            List<TANGEN_SYOSETUMON_DAT> tangenSyosetumonList, List<DataRow> selectedTangenRows,
            CurrentSettingValues settings
            );

        /// <summary>
        /// 空欄時に表示させる説明文を表示するテーブルデータ取得
        /// </summary>
        /// <param name="sampleImage">サンプル画像</param>
        /// <returns>テーブルデータ</returns>
        DataTable GetExplanatoryText(Image sampleImage);

        /// <summary>
        /// 支援シート送信
        /// </summary>
        /// <param name="id">BLCLSID</param>
        /// <param name="header">送信個別データ</param>
        /// <param name="data">備考・管内他校平均情報</param>
        /// <returns>送信結果</returns>
        bool PostPrintData(BLCLSID id, SendHeaderData header, SendJidoData data);
        #endregion
    }
}
