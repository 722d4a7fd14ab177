using System.Collections.Generic;
using System.Data;
using zaltaZo.Common.Logics;
using zaltaZo.Data.Entities;

namespace zaltaZo.Shien.Logics
{
    /// <summary>
    /// 賞状印刷選択ロジッククラスインターフェース
    /// </summary>
    public interface ISienSyoujouLogic : IBaseLogic, IBLLogic
    {
        /// <summary>
        /// 賞状種類データ取得
        /// </summary>
        List<SyoujouTypeData> GetSyoujouTypeList();

        /// <summary>
        /// 賞状種類データ取得
        /// </summary>
        SyoujouTypeData GetSyoujouTypeData(int type);

        /// <summary>
        /// 区分賞データの場合、そのタイプ情報を返す
        /// </summary>
        SyoujouTypeData GetSyoujouDivisionTypeData(int type);

        /// <summary>
        /// 画面上で選択している児童情報のみを取得する
        /// </summary>
        List<JidoData> GetJidoDataBySelected(List<JidoData> JidoData, CurrentSettingValues setting);

        /// <summary>
        /// 賞状データ(賞状データ情報テーブル)を作る
        /// </summary>
        DataTable CreateSyoujouData(
            List<JidoData> JidoData, SyoujouSettingValue syoujouSetting, CurrentSettingValues setting);
    }
}
