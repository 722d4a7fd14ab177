/*
 * Wraps a business-logic object for report-card format settings, made by the shared factory from a
 * BLCLSID, and forwards every call with its arguments unchanged. Its methods build settings XML,
 * read layout flags such as mirrored pages and A4, name and locate rpx template files, create and
 * check report folders, copy settings between grades, and back up report files with rotation.
 * Copying spans several calls: a feasibility check, candidate grades, the target grade number, its
 * display text, and the copy itself. Several methods take no CurrentSettingValues, so nothing from
 * the caller's settings reaches those calls through this wrapper.
 */
using System.Collections.Generic;
using System.Xml.Linq;

using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.TsuchihyoOutput.Logics;

namespace quateto.TsuchihyoOutput.Logics
{
    /// <summary>
    /// 通知票書式設定ロジック下位クラスです
    /// </summary>
    public class TuutiSyoshikiLogic
    {
        /// <summary>
        /// Assigned once in the constructor. A null from the factory passes the cast, after which
        /// each method throws NullReferenceException.
        /// </summary>
        private ITuutiSyoshikiLogic tuutiSyoshikiLogicBl;

        /// <summary>
        /// ロジックIDの指定によって、異なるビジネスロジッククラスをインスタンスに格納
        /// ロジックIDは　zaltaZo.Data.Enums.BLCLSIDを参照
        /// </summary>
        /// <param name="logicId">BL_ID</param>
        public TuutiSyoshikiLogic(BLCLSID logicId)
        {
            // An InvalidCastException here means logicId names a class that does not implement
            // ITuutiSyoshikiLogic.
            this.tuutiSyoshikiLogicBl = (ITuutiSyoshikiLogic)quateto.Common.Logics.BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        /// <summary>
        /// マスタXMLの要素から分野名があるものをDataContactT_GAKU_BUNに格納
        /// </summary>
        /// <param name="xelm">RNSの要素</param>
        /// <param name="kyokaData">教科（分野名付き）のリスト</param>
        /// <param name="kantenData">観点名のリスト</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>学習状況印刷文作成できるデータのみのListデータ</returns>
        public List<KyokaHasKantenData> GetKyokaHasKantenData(XElement xelm, List<KyokaData> kyokaData, List<KantenData> kantenData, CurrentSettingValues setting)
        {
            // The XElement and both lists are passed as they are. Which elements qualify is
            // decided entirely by the business-logic object.
            return tuutiSyoshikiLogicBl.GetKyokaHasKantenData(xelm,kyokaData,kantenData, setting);
        }

        /// <summary>
        /// カスタム値のXMLから作成する
        /// </summary>
        /// <param name="setting">現在の設定値</param>
        /// <returns>処理成功判定</returns>
        public bool CreateTuutiSyoshikiCustomSettindDataXml(TuutiSyoshikiData tuutiData, CurrentSettingValues setting)
        {
            // The bool is returned untouched and a false result raises nothing here, so callers
            // must check it themselves.
            return tuutiSyoshikiLogicBl.CreateTuutiSyoshikiCustomSettindDataXml(tuutiData, setting);
        }

        /// <summary>
        /// 画面から各CheckBoxの押してない項目の取得し、ファイルに保存されてのカスタム値から編集、画面から各テキストボックスの値より取得する
        /// </summary>
        /// <param name="setteingData">ReportPrintSettingに保存してある画面から取得した値を格納したデータ構造</param>
        public void SetDispItemsToSettingDataXml(RptTuutiSyoshikiSettingData setteingData)
        {
            // This method has no return value, so success or failure of applying the screen values
            // cannot be seen through this wrapper.
            tuutiSyoshikiLogicBl.SetDispItemsToSettingDataXml(setteingData);
        }

        /// <summary>
        /// 通知票書式設定画面の設定XMLを作成する
        /// </summary>
        /// <param name="setting">現在の設定値</param>
        /// <returns>処理成功判定</returns>
        public bool CreateTuutiSyoshikiSettingDataXML(TuutiSyoshikiData tuutiData, CurrentSettingValues setting)
        {
            // This is separate from the custom-value XML builder above, although both take the
            // same TuutiSyoshikiData and settings pair.
            return tuutiSyoshikiLogicBl.CreateTuutiSyoshikiSettingDataXML(tuutiData, setting);
        }

        /// <summary>
        /// 両面印刷ボタンがチェックされているかどうかを判定する
        /// </summary>
        /// <param name="tuutiSyosshikiData">通知表書式設定画面から読み込まれたデータ</param>
        /// <returns>判定</returns>
        public bool IsMirroredPageLayout(TuutiSyoshikiData tuutiSyosshikiData)
        {
            // Decides only from the passed TuutiSyoshikiData; no settings object is involved.
            return tuutiSyoshikiLogicBl.IsMirroredPageLayout(tuutiSyosshikiData);
        }

        /// <summary>
        /// A4ボタンがチェックされているかどうかを判定する
        /// </summary>
        /// <param name="tuutiSyosshikiData">通知表書式設定画面から読み込まれたデータ</param>
        /// <returns>判定</returns>
        public bool IsA4PaperSize(TuutiSyoshikiData tuutiSyosshikiData)
        {
            // Like the mirrored-layout check, this receives only the format data.
            return tuutiSyoshikiLogicBl.IsA4PaperSize(tuutiSyosshikiData);
        }

        /// <summary>
        /// 通知表書式設定画面に基づいて指定ファイルのrpxファイル名を生成して返す
        /// </summary>
        /// <param name="no">通知表の行開の番号（-1：校長所見, 0：個人内評価, 1〜4：実質の通知表番号</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>ファイル名</returns>
        public string GetFileNameOfRpxTemplate(int no, int gakkiCd, CurrentSettingValues setting)
        {
            // Both no and gakkiCd are forwarded unchanged, including the special values of no such
            // as -1 and 0.
            return tuutiSyoshikiLogicBl.GetFileNameOfRpxTemplate(no, gakkiCd, setting);
        }

        /// <summary>
        /// 通知表書式設定を行った際の帳票ファイルを削除する
        /// </summary>
        /// <param name="setting">現在の設定値</param>
        /// <returns>true:印刷通知表書式の初期化成功</returns>
        public bool RemoveTuutiSyoshikiReportsFiles(CurrentSettingValues setting)
        {
            // A false result is passed back as is and is not turned into an exception here.
            return tuutiSyoshikiLogicBl.RemoveTuutiSyoshikiReportsFiles(setting);
        }

        /// <summary>
        /// 学級（クラス）情報をデータテーブルのIni情報などから取得し、実際に以下のような帳票の階層のフルパスを返す
        /// ルートパスは、%USERPROFILE%/AppData/Local/Hanamaru_Tsuchihyo/[1|0:オフライン・通常版|オンライン・電子書類管理]/[学校コード]/中部認定/[学級情報]
        /// e.g. pageNo = 2 <=> CookerReports/tuutiSyoshiki_2_2.rpx 
        /// e.g. pageNo = -1<=> CookerReports/tuutiSyosikisettei_-1_2.rpx
        /// </summary>
        /// <param name="pageNo">ページ数</param>
        /// <returns>ファイル名付きの完全パス</returns>
        public string GetFullPathOfSaveFile(int pageNo, int gakkiCd, TuutiSyoshikiData tuutiData, CurrentSettingValues setting)
        {
            // Takes the same page number and term code pair as GetFileNameOfRpxTemplate, plus the
            // format data, so the name and the full path are built from matching inputs.
            return tuutiSyoshikiLogicBl.GetFullPathOfSaveFile(pageNo, gakkiCd, tuutiData, setting);
        }

        /// <summary>
        /// 書き出し用フォルダにrpxファイルが存在しているかを確認
        /// </summary>
        /// <param name="setting">現在の設定値</param>
        /// <returns>存在したかどうかを返す</returns>
        public bool IsExsistReportFilesForExport(CurrentSettingValues setting)
        {
            // Checks the export folder using only the settings; the variant below also needs the
            // format data.
            return tuutiSyoshikiLogicBl.IsExsistReportFilesForExport(setting);
        }
       
        /// <summary>
        /// フォルダにrpxファイルが存在しているかを確認
        /// </summary>
        /// <param name="setting">現在の設定値</param>
        public bool IsExsistReportFiles(TuutiSyoshikiData tuutiData, CurrentSettingValues setting)
        {
            return tuutiSyoshikiLogicBl.IsExsistReportFiles(tuutiData, setting);
        }

        /// <summary>
        /// 通知表帳票配置のベースディレクトリ作成
        /// </summary>
        /// <returns>true:帳票配置フォルダ作成成功</returns>
        public bool CreateReportsBaseDirectory()
        {
            // Receives nothing from the caller, so the folder it creates cannot depend on any
            // settings passed to other methods.
            return tuutiSyoshikiLogicBl.CreateReportsBaseDirectory();
        }

        /// <summary>
        /// 通知表帳票配置のディレクトリ作成（通常版・オフライン）
        /// </summary>
        /// <param name="setting">現在の設定値</param>
        /// <returns>true:学校コードフォルダ作成成功</returns>
        public bool CreateReportsGakkiAndGakunenDirectory(TuutiSyoshikiData tuutiData, CurrentSettingValues setting)
        {
            // Needs both the format data and the settings, unlike the parameterless base-folder
            // call above.
            return tuutiSyoshikiLogicBl.CreateReportsGakkiAndGakunenDirectory(tuutiData, setting);
        }

        /// <summary>
        /// 通知表書式設定ファイル2のXMLを返す
        /// </summary>
        /// <returns>CookerReports/converted'CustomSettingOfReports'_0_0.xml のファイルのフルパス </returns>
        public string GetCustomSettingOfReports()
        {
            // This is a method rather than a property, so each call goes to the business-logic
            // object again.
            return tuutiSyoshikiLogicBl.GetCustomSettingOfReports();
        }

        /// <summary>
        /// 通知表書式設定ファイルのXMLを返す
        /// </summary>
        /// <returns>CookerReports/converted'DatSettingOfReports'_0_0.xml のファイルのフルパス</returns>
        public string GetDatSettingOfReports()
        {
            // Like the custom-settings path getter, this takes no arguments and returns the
            // object's string unchanged.
            return tuutiSyoshikiLogicBl.GetDatSettingOfReports();
        }

        /// <summary>
        /// 通知表帳票配置のベースディレクトリを返す
        /// </summary>
        /// <returns>CookerReports/[1|0:オフライン・通常版|オンライン・電子書類管理]/学校コード/中部認定/ }のファイルのフルパス</returns>
        public string GetBasePathOfReports()
        {
            // The base path is whatever the business-logic object returns. No settings object is
            // passed in to select the school or class.
            return tuutiSyoshikiLogicBl.GetBasePathOfReports();
        }

        /// <summary>
        /// 通知表の設定ファイルのコピーにて学期表示名を返す
        /// </summary>
        /// <param name="setting">現在の設定値</param>
        /// <returns>学期の名称のリスト</returns>
        public List<GakkiData> GetGakkiDataOfTuutiSyoshiki(CurrentSettingValues setting)
        {
            return tuutiSyoshikiLogicBl.GetGakkiDataOfTuutiSyoshiki(setting);
        }

        /// <summary>
        /// ＤＢに存在している学年情報から、通知表設定ファイルのコピーが可能かどうかを判定する
        /// </summary>
        /// <param name="setting">現在の設定値</param>
        /// <returns>コピー可否判定</returns>
        public bool IsCanCopyTuutiSyoshikiFile(CurrentSettingValues setting)
        {
            return tuutiSyoshikiLogicBl.IsCanCopyTuutiSyoshikiFile(setting);
        }

        /// <summary>
        /// Copies between two grade codes and also forwards the settings. The two narrower copy
        /// methods below take only the grade codes.
        /// </summary>
        public bool CopyTuutiSyoshikiFileAndSettingData(int copyFromGakunenCd, int copyToGakunenCd, CurrentSettingValues setting)
        {
            return tuutiSyoshikiLogicBl.CopyTuutiSyoshikiFileAndSettingData(copyFromGakunenCd, copyToGakunenCd, setting);
        }

        /// <summary>
        /// 通知表書式設定ファイルのコピー
        /// </summary>
        /// <param name="copyFromGakunenCd">コピー元の学年</param>
        /// <param name="copyToGakunenCd">コピー先の学年</param>
        /// <returns>エラー時に falseを返却する</returns>
        public bool CopyCustomSettingFileData(int copyFromGakunenCd, int copyToGakunenCd)
        {
            // Has the same signature as CopyDatSettingFileData; the two differ only in which
            // forwarded method runs.
            return tuutiSyoshikiLogicBl.CopyCustomSettingFileData(copyFromGakunenCd, copyToGakunenCd);
        }

        /// <summary>
        /// 通知表エクスポート用設定ファイルのコピー
        /// </summary>
        /// <param name="copyFromGakunenCd">コピー元の学年</param>
        /// <param name="copyToGakunenCd">コピー先の学年</param>
        /// <returns>エラー時に falseを返却する</returns>
        public bool CopyDatSettingFileData(int copyFromGakunenCd, int copyToGakunenCd)
        {
            return tuutiSyoshikiLogicBl.CopyDatSettingFileData(copyFromGakunenCd, copyToGakunenCd);
        }

        /// <summary>
        /// コピーの条件を満たす可能性のある学年要素を返す。条件はまだ判定されていないので必ず、IsCanCopyTuutiSyoshikiFile を行う必要がある。
        /// </summary>
        /// <param name="setting">現在の設定値</param>
        /// <returns>学年の名称のリスト</returns>
        public List<GakunenData> GetTuutiSyoshikiCopyToGakunenData(CurrentSettingValues setting)
        {
            return tuutiSyoshikiLogicBl.GetTuutiSyoshikiCopyToGakunenData(setting);
        }

        /// <summary>
        /// コピー条件を満たす学年番号を返す（要IsCanCopyTuutiSyoshikiFileにて実行）
        /// </summary>
        /// <param name="copyFromGakunenCd">コピー元の学年</param>
        /// <returns>コピー条件を満たす学年番号（満たさない場合-1）学年コードではないので注意</returns>
        public int GetGakunenOfEnableTuutiSyoshikiCopy(int copyFromGakunenCd)
        {
            // A -1 comes back unchanged, so callers must check for it before using the value as a
            // grade number in GetGakunenTextValue or the copy methods.
            return tuutiSyoshikiLogicBl.GetGakunenOfEnableTuutiSyoshikiCopy(copyFromGakunenCd);
        }

        /// <summary>
        /// 学年コードから学年の表示内容を返す
        /// </summary>
        /// <param name="gakunenCd">学年コードではない</param>
        /// <returns>学年名（学年名の設定されていなければ nullを返す）</returns>
        public string GetGakunenTextValue(int gakunenCd)
        {
            // A null result passes straight through, so callers must handle it before displaying
            // the text.
            return tuutiSyoshikiLogicBl.GetGakunenTextValue(gakunenCd);
        }

        /// <summary>
        /// 通知表書式設定のコピーが可能かどうか
        /// </summary>
        /// <returns>boolean 可否判定</returns>
        public bool IsCanTuutiSyoshikiCopyToOtherGakunen()
        {
            // Takes no arguments, unlike IsCanCopyTuutiSyoshikiFile, which receives the current
            // settings.
            return tuutiSyoshikiLogicBl.IsCanTuutiSyoshikiCopyToOtherGakunen();
        }

        /// <summary>
        /// 帳票配下のファイルバックアップ
        /// </summary>
        /// <returns>zaltaZo.Data.Enums.ResultEnumStatus</returns>
        public ResultEnumStatus BackupReportsFile()
        {
            // The ResultEnumStatus value is returned as is; this wrapper adds no handling of its
            // own for a failed backup.
            return tuutiSyoshikiLogicBl.BackupReportsFile();
        }

        /// <summary>
        /// バックアップファイルのローテートを実行
        /// </summary>
        /// <param name="rotate">データ保持世代数</param>
        public void RotateBackUpFile(int rotate)
        {
            // rotate is forwarded unchanged, and this wrapper does no range check on it.
            tuutiSyoshikiLogicBl.RotateBackUpFile(rotate);
        }
    }
}
