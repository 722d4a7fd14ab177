/*
 * Closed set of result statuses, each a static instance carrying a fixed Message; the private
 * constructor means no other values can be created, so callers compare against these fields by
 * reference. Multi-line messages join their parts with Environment.NewLine, as the class remark
 * requires, and several end with the shared FileCheckMessage text.
 */
using System;

namespace zaltaZo.Data.Enums
{
    /// <summary>
    /// BaseResultDTOのStatus
    /// ・システムで使用するので、System.Environment.NewLineを使用すること。 \nは使用しない。
    /// </summary>
    public class ResultEnumStatus
    {
        /// <summary>
        /// ファイルをもう一度お確かめください。
        /// </summary>
        private const string FileCheckMessage = "ファイルをもう一度お確かめください。";


        /// <summary>
        /// Only reachable from the static fields below, so Message is set once and never changes
        /// afterwards.
        /// </summary>
        private ResultEnumStatus(string processingMessage)
        {
            Message = processingMessage;
        }

        /// <summary>
        /// 正常/異常終了メッセージ
        /// </summary>
        public string Message { get; private set; }

        /// <summary>
        /// ■正常終了
        /// </summary>
        public static readonly ResultEnumStatus ProcessingSuccess =
            new ResultEnumStatus("正常に動作しました");

        public static readonly ResultEnumStatus NotMatchKyoka =
            new ResultEnumStatus(
                "自作単元データの教科が選択の教科と違うため読み込みできませんでした。" + Environment.NewLine + FileCheckMessage);

        public static readonly ResultEnumStatus NotMatchGakkiCode =
            new ResultEnumStatus(
                "自作単元データの学期コードが選択されている学期制と違うため読み込みできませんでした。" + Environment.NewLine +
                FileCheckMessage);

        public static readonly ResultEnumStatus NotCorrectSyoshiki =
            new ResultEnumStatus(
                "自作単元データの書式が不正のため読み込みできませんでした。" + Environment.NewLine + FileCheckMessage);

        /// <summary>
        /// This one, like NotCorrectTangenSyosetumon and CreatingBackupFileFailed, is built with
        /// string.Empty and so has an empty Message.
        /// </summary>
        public static readonly ResultEnumStatus NotCorrectTangenData = new ResultEnumStatus(string.Empty);

        public static readonly ResultEnumStatus NotCorrectTangenSyosetumon = new ResultEnumStatus(string.Empty);

        /// <summary>
        /// A single line with no FileCheckMessage suffix, unlike the read-side failures around it.
        /// </summary>
        public static readonly ResultEnumStatus WritingFileFailed =
            new ResultEnumStatus(
                "選択したバックアップファイル書き出しの先のドライブの空き容量が足りません。書き出し先をもう一度お確かめください。");

        /// <summary>
        /// Data/Models/SourceからDbMigrationを呼び出し、そこでVersionチェックをしたがVersionが合致しない場合
        /// </summary>
        public static readonly ResultEnumStatus ReadingFileFailed =
            new ResultEnumStatus(
                "選択したバックアップファイルは古いバージョンのためリストアすることはできませんでした。" + Environment.NewLine + FileCheckMessage);

        public static readonly ResultEnumStatus CreatingBackupFileFailed = new ResultEnumStatus(string.Empty);

        /// <summary>
        /// Also single-line and without the FileCheckMessage suffix.
        /// </summary>
        public static readonly ResultEnumStatus ExceedColumnWordCount = new ResultEnumStatus("データベースに登録できる最大文字数を超えています。");
    }
}
