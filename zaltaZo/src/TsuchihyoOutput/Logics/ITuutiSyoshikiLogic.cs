/*
 * Interface extending IBLLogic for the Tuuti Syoshiki files under reports: rpx templates, a custom
 * setting file, a dat setting file and backups. The base, custom setting and dat setting locations
 * come back as strings, while rpx names and full save paths are chosen from a page number, a gakki
 * code and the settings. Directory creation, existence checks, removal, copying and the XML
 * writers report success as bool, while BackupReportsFile returns a ResultEnumStatus. Copying
 * between gakunen is split into three calls: CopyTuutiSyoshikiFileAndSettingData takes the
 * settings, while CopyCustomSettingFileData and CopyDatSettingFileData take only the two gakunen
 * codes.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;

namespace zaltaZo.TsuchihyoOutput.Logics
{
    /// <summary>
    /// TuutiSyoshikiLogicのデータアクセスレイヤインターフェース
    /// </summary>
    public interface ITuutiSyoshikiLogic : IBLLogic
    {
        #region メソッド

        /// <summary>
        /// Builds its result from an XElement together with separate kyoka and kanten lists and the
        /// settings. KyokaHasKantenData is the type that the gakusyu jyokyo grid and itiran logics
        /// take as their first argument, so this list can feed CreateGakusyuJyokyoReportData and
        /// the related table builders, and each of those also takes kodo, syukketu and jido lists.
        /// </summary>
        List<KyokaHasKantenData> GetKyokaHasKantenData(XElement xelm, List<KyokaData> kyokaData, List<KantenData> kantenData, CurrentSettingValues setting);

        /// <summary>
        /// 通知表書式作成でカスタマイズした設定データを表示用として一時XML保存する
        /// </summary>
        bool CreateTuutiSyoshikiCustomSettindDataXml(TuutiSyoshikiData tuutiData, CurrentSettingValues setting);

        /// <summary>
        /// 通知表書式作成で設定した各ボタンステータスをそのデータ用XMLへ設定する
        /// </summary>
        void SetDispItemsToSettingDataXml(RptTuutiSyoshikiSettingData setteingData);

        /// <summary>
        /// 通知票の通知票書式作成で設定した各設定（設定データ）をその設定XMLへ設定する
        /// </summary>
        bool CreateTuutiSyoshikiSettingDataXML(TuutiSyoshikiData tuutiData, CurrentSettingValues setting);

        /// <summary>
        /// 表裏が逆ページレイアウトか
        /// </summary>
        bool IsMirroredPageLayout(TuutiSyoshikiData tuutiSyosshikiData);

        /// <summary>
        /// A4サイズ用帳票か
        /// </summary>
        bool IsA4PaperSize(TuutiSyoshikiData tuutiSyosshikiData);

        /// <summary>
        /// 印刷識別{表、中、裏}と選択している学年に合わせたrpxファイル名を取得する
        /// </summary>
        string GetFileNameOfRpxTemplate(int no, int gakkiCd, CurrentSettingValues setting);

        /// <summary>
        /// 帳票保存フォルダ「reports」内の主任以外のファイルを削除する
        /// </summary>
        bool RemoveTuutiSyoshikiReportsFiles(CurrentSettingValues setting);

        /// <summary>
        /// 帳票保存フォルダ「reports」内の該当学期モードに合わせたrpxファイルのフルパスを返す
        /// </summary>
        string GetFullPathOfSaveFile(int pageNo, int gakkiCd, TuutiSyoshikiData tuutiData, CurrentSettingValues setting);
		
		/// <summary>
		/// 帳票保存フォルダ「reports」内に帳票用にrpxファイルが存在しているか
		/// </summary>
		bool IsExsistReportFilesForExport(CurrentSettingValues setting);

        /// <summary>
        /// 帳票保存フォルダ「reports」内の該当学期モードに合わせたrpxファイルが存在しているか
        /// </summary>
        bool IsExsistReportFiles(TuutiSyoshikiData tuutiData, CurrentSettingValues setting);

        /// <summary>
        /// 帳票保存フォルダ「reports」各種フォルダ作成
        /// </summary>
        bool CreateReportsBaseDirectory();

        /// <summary>
        /// 帳票保存フォルダ「reports」の各種フォルダ配下に各学期・学年毎にフォルダ作成
        /// </summary>
        bool CreateReportsGakkiAndGakunenDirectory(TuutiSyoshikiData tuutiData, CurrentSettingValues setting);

        /// <summary>
        /// 帳票保存フォルダ「reports」配下のカスタム設定ファイルのパスを取得
        /// </summary>
        string GetCustomSettingOfReports();

        /// <summary>
        /// 帳票保存フォルダ「reports」配下のキャッシュデータ設定ファイルのパスを取得
        /// </summary>
        string GetDatSettingOfReports();

        /// <summary>
        /// 帳票保存フォルダ「reports」のベースとなる場所
        /// </summary>
        string GetBasePathOfReports();

        /// <summary>
        /// 学期名称取得
        /// </summary>
        List<GakkiData> GetGakkiDataOfTuutiSyoshiki(CurrentSettingValues setting);

        /// <summary>
        /// 通知表書式作成の他学年からのコピー可否(他学年のファイル)
        /// </summary>
        bool IsCanCopyTuutiSyoshikiFile(CurrentSettingValues setting);
        
        /// <summary>
        /// 通知表書式の他学年からのコピー
        /// </summary>
        bool CopyTuutiSyoshikiFileAndSettingData(int copyFromGakunenCd, int copyToGakunenCd, CurrentSettingValues setting);

        /// <summary>
        /// 通知票フォーマットカスタム設定データコピー
        /// </summary>
        bool CopyCustomSettingFileData(int copyFromGakunenCd, int copyToGakunenCd);

        /// <summary>
        /// 通知票フォーマットキャッシュデータコピー
        /// </summary>
        bool CopyDatSettingFileData(int copyFromGakunenCd, int copyToGakunenCd);

        /// <summary>
        /// 通知票書式作成のコピーボタン使用可能にするGAKUNEN_CD取得
        /// </summary>
        int GetGakunenOfEnableTuutiSyoshikiCopy(int copyFromGakunenCd);
        
        /// <summary>
        /// 学年コード学年名取得
        /// </summary>
        string GetGakunenTextValue(int gakunenCd);

        /// <summary>
        /// 通知表書式の他学年からのコピーの対象となる学年
        /// </summary>
        List<GakunenData> GetTuutiSyoshikiCopyToGakunenData(CurrentSettingValues setting);
        
        /// <summary>
        /// 通知表書式の他学年からのコピー学年選択ダイアログ表示可否
        /// </summary>
        bool IsCanTuutiSyoshikiCopyToOtherGakunen();

		/// <summary>
        /// バックアップファイル作成
        /// </summary>
        ResultEnumStatus BackupReportsFile();

		/// <summary>
		/// バックアップファイルローテーション
		/// </summary>
		void RotateBackUpFile(int rotate);
		
        #endregion


    }
}
