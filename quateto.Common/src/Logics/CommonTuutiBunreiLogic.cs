/*
 * Wraps a business-logic object that a factory creates from a BLCLSID and forwards each public
 * call to it with the same arguments, returning its result unchanged. The constructor does the
 * factory lookup once and stores the object in tuutiBunreiLogic, which all methods share. No
 * method adds checks, defaults or caching of its own.
 */
using System.Collections.Generic;
using quateto.Common.Misc;
using zaltaZo.Common.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;

namespace quateto.Common.Logics
{
    /// <summary>
    /// 通知分例用Logicクラス
    /// </summary>
    public class CommonTuutiBunreiLogic
    {
        #region Fields

        /// <summary>
        /// Assigned only in the constructor. It is null only if the factory returns null, and in
        /// that case every method throws NullReferenceException.
        /// </summary>
        private ICommonTuutiBunreiLogic tuutiBunreiLogic = null;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// コンストラクタ
        /// </summary>
        ///<param name="logicId">LogicID</param>
        public CommonTuutiBunreiLogic(BLCLSID logicId)
        {
            // The explicit cast throws InvalidCastException when the created object does not
            // implement ICommonTuutiBunreiLogic, so a wrong logicId fails here rather than at the
            // first method call.
            tuutiBunreiLogic = (ICommonTuutiBunreiLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }
        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// 分例記事 使用区分のリストの取得
        /// </summary>
        /// <returns>分例記事 使用区分のリスト</returns>
        public List<BunreiUseTypeData> GetBunreiUseTypeData()
        {
            return tuutiBunreiLogic.GetBunreiUseTypeData();
        }

        /// <summary>
        /// 分例記事 使用区分名の取得
        /// </summary>
        /// <param name="setting">表示設定</param>
        /// <returns>使用区分名</returns>
        public string GetBunreiUseTypeName(CurrentSettingValues setting)
        {
            return tuutiBunreiLogic.GetBunreiUseTypeName(setting);
        }

        /// <summary>
        /// 分例記事データの取得
        /// </summary>
        /// <param name="setting">表示設定</param>
        /// <returns>分例記事データ</returns>
        public List<TuutiBunreiData> GetTuutiBunreiData(CurrentSettingValues setting)
        {
            return tuutiBunreiLogic.GetTuutiBunreiData(setting);
        }

        /// <summary>
        /// 分例記事キーリストの取得
        /// </summary>
        /// <param name="tuutiBunreiData">分例記事</param>
        /// <returns>分例記事キー(関数名)リスト</returns>
        public List<TuutiBunreiData> GetBunreiKeyList(List<TuutiBunreiData> tuutiBunreiData)
        {
            return tuutiBunreiLogic.GetBunreiKeyList(tuutiBunreiData);
        }

        /// <summary>
        /// 「思考・操作・表現」初期表示値の取得
        /// </summary>
        /// <param name="omomiData">思考 領域データ</param>
        /// <param name="tangenCd">学習指導単元コード</param>
        /// <returns>初期表示値</returns>
        public int GetInitOmomiValue(List<TangenData> omomiData, string tangenCd)
        {
            // No fallback value is supplied here for an empty omomiData or an unmatched tangenCd;
            // the int comes entirely from the implementation.
            return tuutiBunreiLogic.GetInitOmomiValue(omomiData, tangenCd);
        }

        #endregion Public Methods
    }
}
