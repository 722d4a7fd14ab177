using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;

namespace zaltaZo.Data.Entities
{
    /// <summary>
    /// レーダーチャート表示用データクラス
    /// </summary>
    public class RaderChartImageData
    {

        /// <summary>
        /// 観点コード
        /// </summary>
        public int KANTEN_CD { get; set; }
        /// <summary>
        /// 観点名
        /// </summary>
        public string KANTEN_NAME { get; set; }
        /// <summary>
        /// 当観点評価得点
        /// </summary>
        public int TOUTATU { get; set; }
        /// <summary>
        /// 当学年この観点別評価得点平均
        /// </summary>
        public int TOUTATU_AVG { get; set; }
        /// <summary>
        /// 配点（最大得点）
        /// </summary>
        public int TOUTATU_MAX { get; set; }
    }

    /// <summary>
    /// 棒グラフ表示用データクラス
    /// </summary>
    public class BarChartImageData
    {
        /// <summary>
        /// 表示順序
        /// </summary>
        public int ORDER_NO { get; set; }
        /// <summary>
        /// 単元別当単元得点
        /// <remarks>※単元別の場合</remarks>
        /// </summary>
        public int TOUTATU { get; set; }
        /// <summary>
        /// 単元別当単元当クラスにおける平均得点
        /// <remarks>※単元別の場合</remarks>
        /// </summary>
        public int? TOUTATU_CLASS_AVG { get; set; }
        /// <summary>
        /// 当クラス平均点データか、示すフラグ
        /// <remarks>True : 平均データ False : 生徒データ</remarks>
        /// </summary>
        public bool IS_CLASS_AVG { get; set; }

    }

    /// <summary>
    /// 折れ線グラフ表示用データクラス
    /// </summary>
    public class LineChartImageData
    {
        /// <summary>
        /// 学期コード
        /// <remarks>※学期別の場合</remarks>
        /// </summary>
        public int GAKKI_CD { get; set; }

        /// <summary>
        /// 到達度１
        /// </summary>
        public int TOTATUDO_1 { get; set; }
        /// <summary>
        /// Each row carries a fixed eleven values, TOTATUDO_1 to TOTATUDO_11, one per property. A
        /// twelfth value needs a new property, and every place that reads these by name must change
        /// with it.
        /// </summary>
        public int TOTATUDO_2 { get; set; }
        public int TOTATUDO_3 { get; set; }
        public int TOTATUDO_4 { get; set; }
        public int TOTATUDO_5 { get; set; }
        public int TOTATUDO_6 { get; set; }
        public int TOTATUDO_7 { get; set; }

        public int TOTATUDO_8 { get; set; }
        public int TOTATUDO_9 { get; set; }
        public int TOTATUDO_10 { get; set; }
        public int TOTATUDO_11 { get; set; }
        /// <summary>
        /// テスト種別コード
        /// <remarks>※テスト別の場合</remarks>
        /// </summary>
        public int TEST_TYPE_CD { get; set; }

    }

    /// <summary>
    /// 分析・診断・クラス編制画面の「バーグラフと折れ線グラフ」使用するDATA
    /// </summary>
    public class BarAndLineImageData
    {

        /// <summary>
        /// 表示欄
        /// <remarks>「学期」または「テスト名」</remarks>
        /// </summary>
        public string LabelName { get; set; }
        /// <summary>
        /// 知識・技能合計得点
        /// </summary>
        public int KnowledgeTotatudo { get; set; }
        /// <summary>
        ///思考・判断・表現合計得点
        /// </summary>
        public int ThinkingTotatudo { get; set; }
        /// <summary>
        /// 知識・技能平均点
        /// </summary>
        public double KnowledgeTotatudoAverage { get; set; }
        /// <summary>
        /// 思考・判断・表現平均点
        /// </summary>
        public double ThinkingTotatudoAverage { get; set; }
        /// <summary>
        /// 観点別学習状況平均点
        /// </summary>
        public double AttitudeAverage { get; set; }

    }

}
