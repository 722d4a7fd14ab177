using System.Collections.Generic;

namespace quateto.TsuchihyoInput
{
    /// <summary>
    /// 土壌分析結果のデータ処理用変数群 2021/02/04
    /// </summary>
    class SoilColumnMaps
    {
        #region 2021/04/05 土壌分析値を取得する時の列の場所を変数化
        /// <summary>
        /// 土壌分析値の各番号を取得するためのDictionary
        /// </summary>
        internal static Dictionary<string, int> AnalysisColumns;
        #endregion

        #region 診断計算に必要な土壌の分析値を取得する時の列の場所を変数化

        /// <summary>
        /// 診断計算に必要な土壌の分析値を取得する時の列の場所を変数化するためのDictionary
        /// </summary>
        internal static Dictionary<string, int> DiagnosisColumns1;

        /// <summary>
        /// 診断計算に必要な土壌の分析値を取得する時の列の場所を変数化するためのDictionary
        /// </summary>
        internal static Dictionary<string, int> DiagnosisColumns2;

        /// <summary>
        /// 診断計算に必要な土壌の分析値を取得する時の列の場所を変数化するためのDictionary
        /// </summary>
        internal static Dictionary<string, int> DiagnosisColumns3;

        /// <summary>
        /// 診断計算に必要な土壌の分析値を取得する時の列の場所を変数化するためのDictionary
        /// </summary>
        internal static Dictionary<string, int> DiagnosisColumns4;

        /// <summary>
        /// 診断計算に必要な土壌の分析値を取得する時の列の場所を変数化するためのDictionary
        /// </summary>
        internal static Dictionary<string, int> DiagnosisColumns5;
        #endregion

        #region 診断計算に必要な土壌の分析値を取得する時の列の場所を変数化

        /// <summary>
        /// 診断計算に必要な土壌の分析値を取得する時の列の場所を変数化するためのDictionary
        /// </summary>
        internal static Dictionary<string, int> DiagnosisColumns6;
        #endregion

    }
}
