using System.Collections.Generic;
using System.Data;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;

namespace zaltaZo.ShukeiInput.Logics
{
    /// <summary>
    /// 集計入力画面―得点一覧入力ロジックインターフェース
    /// </summary>
    public interface IInputTensuItiranLogic : IBaseLogic, IBLLogic
    {

        #region 得点点数入力画面のグリッドとExcelに渡すデータ

        /// <summary>
        /// 得点入力得点一覧入力画面のグリッドに渡す左部分のヘッダーデータ
        /// </summary>
        /// <returns>追加列</returns>
        List<AddGridColumnSetting> AddDataColumnLeft();

        /// <summary>
        /// 得点入力得点一覧入力画面のグリッドに渡す右部分のヘッダーデータ
        /// </summary>
        /// <param name="tangenKantenData">短冊情報を時間帯分格納したデータ</param>
        /// <param name="syosetumonData">問データ</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>追加列</returns>
        List<AddGridColumnSetting> AddDataColumnRight(
            List<TangenHasKantenData> tangenKantenData,
            List<TANGEN_SYOSETUMON_DAT> syosetumonData,
            CurrentSettingValues setting);

        /// <summary>
        /// 得点入力得点一覧入力画面のグリッドに渡すデータ
        /// </summary>
        /// <param name="jidoTokutenData">得点入力簡易登録で作成された得点データ</param>
        /// <param name="jidoData">児童データ</param>
        /// <param name="tangenKantenData">短冊情報を時間帯分格納したデータ</param>
        /// <param name="setting">現在の設定値</param>
        /// <returns>得点入力得点一覧入力画面のグリッドに渡すデータ</returns>
        DataTable GetTokutenData(
            List<JidoTokutenData> jidoTokutenData, List<JidoData> jidoData,
            List<TangenHasKantenData> tangenKantenData, CurrentSettingValues setting);

        /// <summary>
        /// A4横(年間)出力や印刷を押してレポート出力する場合における、
        /// 得点入力表示用のデータテーブルをコピーしたテーブルデータを作成する
        /// </summary>
        DataTable GetTokutenDataTableCopy(
            List<JidoData> jidoData, List<TangenHasKantenData> tangenKantenData,
            CurrentSettingValues setting, DataTable dataTableOrg);
        #endregion

        /// <summary>
        /// 入力されている科目に、得点データが登録されているか確認する
        /// </summary>
        bool IsExistTokutenDataByKyoka(List<TOKUTEN_DAT> tokutenData, List<JidoData> jidoData, CurrentSettingValues setting);

        #region メソッド

        /// <summary>
        /// 短冊の集計範囲データを格納する
        /// </summary>
        /// <param name="dc">DataContext</param>
        /// <param name="syukeiHaniData">指定した学年・科目の状態の集計範囲データ</param>
        /// <param name="setting">表示の設定を行う値</param>
        /// <returns>OKの場合は成功</returns>
        bool SetTangenSyukeiHaniData(ShukeiDataContext dc, List<TangenData> syukeiHaniData, CurrentSettingValues setting);

        #endregion

        #region 得点の格納処理

        /// <summary>
        /// 得点一覧入力画面で入力した得点を格納する
        /// </summary>
        /// <param name="dc">DataContext</param>
        /// <param name="tokuten">得点データ</param>
        /// <param name="setting">設定情報</param>
        /// <param name="isSkillBunkatu">技能別入力か</param>
        /// <param name="isThinkBunkatu">思別入力か</param>
        /// <returns>OKの場合はtrue、OKではない場合はfalse</returns>
        bool SetTokutenData(ShukeiDataContext dc, DataTable tokuten, CurrentSettingValues setting, bool isSkillBunkatu, bool isThinkBunkatu);

        /// <summary>
        /// 分割入力の設定を格納する
        /// </summary>
        /// <param name="dc">DataContext</param>
        /// <param name="setting">設定情報</param>
        /// <returns>OKの場合はtrue、OKではない場合はfalse</returns>
        bool SetGengoBunkatu(ConfigDataContext dc, CurrentSettingValues setting);

        #endregion
    }
}
