using zaltaZo.Data.Entities;
using zaltaZo.Data.Models;
using zaltaZo.Common.Logics;

namespace zaltaZo.TsuchihyoOutput.Logics
{
    /// <summary>
    /// 通知表出力時の設定データ（XML)を管理するロジッククラスのインターフェース
    /// </summary>
    public interface ITuutiSetteiLogic : IBaseLogic
    {

        /// <summary>
        /// xmlファイルから通知票設定データの取得
        /// </summary>
        TuutiSetteiData ReadTuutiProperty(string fileName);

        /// <summary>
        /// xmlファイルへ通知票設定データの保存
        /// </summary>
        void WriteTuutiProperty(string fileName, TuutiSetteiData tuutiSetteiDat);
    }
}
