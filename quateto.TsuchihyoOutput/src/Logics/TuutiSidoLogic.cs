using System.Collections.Generic;
using System.Data;

using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.TsuchihyoOutput.Logics;

namespace quateto.TsuchihyoOutput.Logics
{
    /// <summary>
    /// 通知表帳票出力ロジック下位クラスです
    /// </summary>
    public class TuutiSidoLogic
    {
        /// <summary>
        /// Protected so TuutiHojoboLogic can recast this same instance rather than ask the factory
        /// for a second object.
        /// </summary>
        protected ITuutiSidoLogic tuutiSidoLogicBl;

        /// <summary>
        /// ロジックIDの指定によって、異なるビジネスロジッククラスをインスタンスに格納
        /// ロジックIDは　zaltaZo.Data.Enums.BLCLSIDを参照
        /// </summary>
        /// <param name="logicId">BL_ID</param>
        public TuutiSidoLogic(BLCLSID logicId)
        {
            // Subclasses rely on this field being set before their own constructor body runs. The
            // cast throws InvalidCastException if the built object does not implement
            // ITuutiSidoLogic.
            this.tuutiSidoLogicBl = (ITuutiSidoLogic)quateto.Common.Logics.BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        /// <summary>
        /// 行動開始データをすべて取得する
        /// </summary>
        /// <param name="setting">現在の設定値</param>
        /// <returns>列挙した行動開始データ</returns>
        public List<KODO_TYPE_MST> GetKodoTypeData(CurrentSettingValues setting)
        {
            return tuutiSidoLogicBl.GetKodoTypeData(setting);
        }

        /// <summary>
        /// 今年度の名簿データを取得する
        /// </summary>
        /// <param name="setting">現在の設定値</param>
        /// <returns>列挙した名簿データ</returns>
        public List<MeiboData> GetMeiboDataThisYear(CurrentSettingValues setting)
        {
            return tuutiSidoLogicBl.GetMeiboDataThisYear(setting);
        }

        /// <summary>
        /// 今年度のクラスの指導項目一覧データ（所見欄）を児童別に取得する
        /// </summary>
        /// <param name="setting">現在の設定値</param>
        /// <param name="dtTuutiSidoData">校務支援ファイルの指導項目のデータテーブル</param>
        /// <returns>列挙した指導項目一覧データ列ごとに格納したリスト</returns>
        public List<YourokuItiranDataOfJido> GetYourokuOfClassThisYear(CurrentSettingValues setting, DataTable dtTuutiSidoData)
        {
            // dtTuutiSidoData is passed on unchecked, so a null or empty table is handled, or not,
            // by the business logic.
            return tuutiSidoLogicBl.GetYourokuOfClassThisYear(setting, dtTuutiSidoData);
        }

        /// <summary>
        /// 校務支援システムからエクスポートされたファイル群より指導項目一覧データ（所見欄）を出力
        /// </summary>
        /// <param name="fileNames">指導項目一覧データ列のファイル名配列文字列（項目名を含まず）</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>指導項目一覧のデータテーブル</returns>
        public DataTable GetSidoYourokuData(TsuchihyoDataContext dc, string[] fileNames, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // Database overload. A bare null first argument fits this and the cache overload, so
            // it must be cast.
            return tuutiSidoLogicBl.GetSidoYourokuData(dc, fileNames, jidoData, setting);
        }

        /// <summary>
        /// 校務支援システムからエクスポートされたファイル群より指導項目一覧データ（所見欄）を出力
        /// </summary>
        /// <param name="tuutiCacheData">通知表のキャッシュデータ</param>
        /// <param name="fileNames">指導項目一覧データ列のファイル名配列文字列（項目名を含まず）</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>指導項目一覧のデータテーブル（Named.EverySubject..."）</returns>
        public DataTable GetSidoYourokuData(TuutiCacheDataOfClass tuutiCacheData, string[] fileNames, List<JidoData> jidoData, CurrentSettingValues setting)
        {
            // Cache overload. fileNames and jidoData are forwarded in the same position as in the
            // database overload.
            return tuutiSidoLogicBl.GetSidoYourokuData(tuutiCacheData, fileNames, jidoData, setting);
        }

        /// <summary>
        /// 校務支援システムからエクスポートされたファイル群よりデータテーブルを作成
        /// </summary>
        /// <param name="fileNames">指導項目一覧データ列のファイル名配列文字列（項目名を含まず）</param>
        /// <param name="jidoData">児童一覧</param>
        /// <param name="tuutiSetteiData">通知表設定値</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>指導項目一覧のデータテーブル 列名は"Named.EverySubject... または Named.Tok..."+fileNames[i]になる</returns>
        public DataTable GetTuutiData(TsuchihyoDataContext dc, string[] fileNames, List<JidoData> jidoData, TuutiSetteiData tuutiSetteiData, CurrentSettingValues setting)
        {
            // Database overload of GetTuutiData. The same null-ambiguity rule applies to the first
            // argument.
            return tuutiSidoLogicBl.GetTuutiData(dc, fileNames, jidoData, tuutiSetteiData, setting);
        }

        /// <summary>
        /// 校務支援システムからエクスポートされたファイル群よりデータテーブルを作成
        /// </summary>
        /// <param name="tuutiCacheData">通知表のキャッシュデータ</param>
        /// <param name="fileNames">指導項目一覧データ列のファイル名配列文字列（項目名を含まず）</param>
        /// <param name="jidoData">児童一覧</param>
        /// <param name="tuutiSetteiData">通知表設定値</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>指導項目一覧のデータテーブル 列名は"Named.EverySubject... または Named.Tok..."+fileNames[i]になる</returns>
        public DataTable GetTuutiData(TuutiCacheDataOfClass tuutiCacheData, string[] fileNames, List<JidoData> jidoData, TuutiSetteiData tuutiSetteiData, CurrentSettingValues setting)
        {
            // Cache overload. Both overloads forward the same five arguments in the same order.
            return tuutiSidoLogicBl.GetTuutiData(tuutiCacheData, fileNames, jidoData, tuutiSetteiData, setting);
        }

        /// <summary>
        /// 校務支援システムからエクスポートされた所見欄更新ファイル群より所見欄項目のリストを作成
        /// </summary>
        /// <param name="fileName">修正したい学年のファイル名</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>列挙した所見欄項目データ</returns>
        public List<UserCustomKomokuData> GetGakusyuKantenTextDataByGakunen(string fileName, CurrentSettingValues setting)
        {
            return tuutiSidoLogicBl.GetGakusyuKantenTextDataByGakunen(fileName, setting);
        }

        /// <summary>
        /// 通知表帳票ファイルのパスを返す
        /// </summary>
        /// <param name="isDir">フォルダかどうか</param>
        /// <param name="level">通知表帳票の該当番号</param>
        /// <param name="path">ファイルのパス</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>指定された階へ行けるファイルのパス</returns>
        public string[] GetTuutiRpxPath(bool isDir, int level, string path, CurrentSettingValues setting)
        {
            return tuutiSidoLogicBl.GetTuutiRpxPath(isDir, level, path, setting);
        }

        /// <summary>
        /// 児童出席順からIndexを求める
        /// </summary>
        /// <param name="jidoData">児童のデータ</param>
        /// <param name="syussekiNo">児童出席順番</param>
        /// <returns>必ず1以上</returns>
        public int GetJidoIndex(List<JidoData> jidoData, int syussekiNo)
        {
            return tuutiSidoLogicBl.GetJidoIndex(jidoData, syussekiNo);
        }

        /// <summary>
        /// 超えた場合は、最後のページにする
        /// 実行時、startPg,endPgの値が返却される
        /// </summary>
        /// <param name="jidoData">児童のデータ</param>
        /// <param name="from">開始ページ</param>
        /// <param name="to">終了ページ</param>
        /// <param name="startPg">始まりのページを記録する参照</param>
        /// <param name="endPg">終わりのページを記録する参照</param>
        /// <returns>判定</returns>
        public bool IsGetRangeJidoSyussekiToPage(List<JidoData> jidoData, int from, int to, ref int startPg, ref int endPg)
        {
            // startPg and endPg are ref, so callers must assign them before the call. Values
            // written by the business logic reach the caller through the forwarded refs.
            return tuutiSidoLogicBl.IsGetRangeJidoSyussekiToPage(jidoData, from, to,ref startPg, ref endPg);
        }

    }
}
