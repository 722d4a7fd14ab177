/*
 * Paces retries of opening the database and asks the user whether to keep trying.
 * ShareLockAndThreadSleep keeps a retry count and a stage index in the caller's ref variables.
 * While stages remain, it sleeps and returns true. Once they run out, it resets both to zero and
 * returns false. RetryMessage shows a Yes/No dialog worded by the error kind and returns true only
 * for Yes.
 */
using zaltaZo.Data.Enums;
using zaltaZo.Config;

using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace zaltaZo.Data
{
    /// <summary>
    /// データベースロック用のユーティリティクラス
    /// </summary>
    public class DbLockUtil
    {
        /// <summary>
        /// スレッドをスリープ状態にすして指定時間待機する（共有ロック用）
        /// </summary>
        /// <param name="retry">リトライ回数</param>
        /// <param name="sleep">スレッドスリープ時間(ミリ秒)</param>
        public static bool ShareLockAndThreadSleep(ref int retry, ref int sleep)
        {
            // スレッドスリープ時間(ミリ秒)
            int[] sleepTime = { 1 };
            // With one 1 ms stage and a limit of 1, calls starting from retry 0 and sleep 0 return
            // true, true, then false: the third call sees retry 2 > 1, moves to stage 1, finds no
            // such stage and resets both values.
            int[] maxRetry = { 1 };

            bool isRetry = false;

            // 次のスリープ時間に移行
            if (retry > maxRetry[sleep])
            {
                // maxRetry is indexed before any bounds check, so sleep must be a valid stage
                // index on entry.
                sleep++;
                retry = 0;
            }

            if (sleep < sleepTime.Count<int>())
            {
                // スレッドスリープ時間分だけ処理を中断
                Thread.Sleep(sleepTime[sleep]);
                retry++; // リトライ回数インクリメント
                isRetry = true; // 再接続フラグ
            }
            else
            {
                retry = 0;
                sleep = 0;
            }

            return isRetry;
        }

        /// <summary>
        /// このエラーが発生したときのリトライ確認
        /// </summary>
        /// <param name="errType">DBIO時に返される引数（エラー種類）</param>
        /// <returns>リトライ確認</returns>
        public static bool RetryMessage(CONNECT_ERR errType)
        {
            string retryMessage = string.Empty;
            // 排他は基本的にありえませんが
            // ファイルの壊れとファイルの見つからないエラーは一緒になってしまいます。
            if (errType == CONNECT_ERR.EXCLUSION_DB)
            {
                // 排他
                retryMessage = "他のユーザと同時にアクセスした影響で処理に時間がかかっております。再履行しますか？";
            }
            else if (errType == CONNECT_ERR.UNFOUND_DB)
            {
                // ファイルが壊れている または 見つからないエラー
                retryMessage = "データベースが見つかりませんでした。再履行しますか？";
            }
            else
            {
                retryMessage = "何らかの原因によりデータベースを開くことができませんでした。再履行しますか？";
            }

            // DBを開くことができないのでどうしますかメッセージを出力
            DialogResult ret = MessageBox.Show(retryMessage, AppConfig.AppSettings.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (ret != DialogResult.Yes)
            {
                // TryMessageの選択肢が「いいえ」の場合は、次の実行に渡す
                return false;
            }

            return true;
        }
    }
}
