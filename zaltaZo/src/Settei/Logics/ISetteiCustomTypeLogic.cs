using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml.XPath;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;

namespace zaltaZo.Settei.Logics
{
    /// <summary>
    /// 設定画面のLogic
    /// </summary>
    /// <remarks>作成：2010/05/19</remarks>
    public interface ISetteiCustomTypeLogic : IBaseLogic, IBLLogic
    {
        /// <summary>
        /// テキストを使用するかを設定
        /// </summary>
        /// <param name="isUse">使用するか</param>
        /// <remarks>作成：2010/11/26</remarks>
        void SetIsUseColumnText(bool isUse);

        /// <summary>
        /// 項目名の編集を使用するかを設定
        /// </summary>
        /// <param name="isUse">使用するか</param>
        /// <remarks>作成：2010/11/30</remarks>
        void SetIsUseRenameCustomType(bool isUse);

        /// <summary>
        /// 入力値判定
        /// </summary>
        /// <param name="keyName">キー名</param>
        /// <remarks>作成：2010/9/14</remarks>
        ValidateData GetValidateValue(string keyName);

        /// <summary>
        /// 設定画面のグリッドにカラムを設定する
        /// </summary>
        /// <remarks>作成：2010/05/19</remarks>
        List<AddGridColumnSetting> AddDataColumnLeft(CurrentSettingValues setting);

        /// <summary>
        /// 区分独自設定画面の項目設定データタイプ取得
        /// </summary>
        /// <remarks>作成：2010/09/15</remarks>
        List<UserCustomKomokuData> GetDefaultCustomTypeDataTypeList();

        /// <summary>
        /// 設定画面の固定値一覧データXML取得
        /// </summary>
        /// <param name="xelm">取得を行うXML構造</param>
        /// <param name="defaultTypeData">初期区分独自設定項目</param>
        /// <param name="setting">学校名の設定</param>
        /// <remarks>作成：2010/05/26</remarks>
        List<UserCustomKomokuData> GetCustomTypeDataXML(XElement xelm, List<UserCustomKomokuData> defaultTypeData, // Modified 2014/01/31 印刷差し込み
            CurrentSettingValues setting, bool initFlag);

        /// <summary>
        /// 区分独自設定を保存
        /// </summary>
        /// <param name="xelm">区分独自設定とテキストに表示されるデータを含んだデータ</param>
        /// <param name="customTypeData">区分独自の項目一覧</param>
        /// <param name="setting">設定のEntity</param>
        /// <remarks>作成：2010/9/14</remarks>
        bool SetCustomTypeDataXML(XElement xelm, List<UserCustomKomokuData> customTypeData,
            CurrentSettingValues setting);
    }
}
