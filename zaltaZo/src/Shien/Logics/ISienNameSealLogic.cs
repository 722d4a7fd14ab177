using System.Collections.Generic;
using System.Data;
using zaltaZo.Common.Logics;
using zaltaZo.Data.Entities;

namespace zaltaZo.Shien.Logics
{
    /// <summary>
    /// 氏名シール印刷選択ロジッククラスインターフェース
    /// </summary>
    public interface ISienNameSealLogic : IBaseLogic, IBLLogic
    {
        /// <summary>
        /// ラベル種類データ取得
        /// </summary>
        List<LabelSealTypeData> GetLabelSealTypeList();

        /// <summary>
        /// ラベル種類データ取得
        /// </summary>
        LabelSealTypeData GetLabelSealTypeData(int type);

        /// <summary>
        /// 画面上で選択している児童情報のみを取得する
        /// </summary>
        List<JidoData> GetJidoDataBySelected(List<JidoData> jidoData, CurrentSettingValues setting);

        /// <summary>
        /// シール出力用のデータテーブル情報を作成する
        /// </summary>
        DataTable CreateJidoSealData(
            List<JidoData> jidoData, NameSealSettingValue sealSetting, CurrentSettingValues setting);
    }
}
