using System;
using System.Runtime.InteropServices.ComTypes;
using System.Text;

namespace jalleNo.Shien.Logics.ManagedCred
{
    /// <summary>
    /// マネージド Win32 資格情報
    /// </summary>
    public class ManagedCredential
    {
        /// <summary>
        /// フラグ
        /// </summary>
        public CRED_FLAGS Flags { get; set; }

        /// <summary>
        /// 資格情報かたち
        /// </summary>
        public CRED_TYPE Type { get; set; }

        /// <summary>
        /// 資格情報プライマリーターゲットインスタンス名
        /// </summary>
        public string TargetName { get; set; }

        /// <summary>
        /// 作成者によって提供されるコメント
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// ファイル時刻
        /// </summary>
        public FILETIME LastWritten { get; set; }

        /// <summary>
        /// 資格情報本体のバイト列
        /// </summary>
        public byte[] CredentialBlob { get; set; }

        /// <summary>
        /// 資格情報を保管するために使用される永続性レベルを定義する行挙子値
        /// </summary>
        public CRED_PERSIST Persist { get; set; }

        /// <summary>
        /// 資格情報に関連される属性を格納する配列
        /// </summary>
        public CREDENTIAL_ATTRIBUTE[] Attributes { get; set; }

        /// <summary>
        /// 資格情報セカンドリーターゲットインスタンス名
        /// </summary>
        public string TargetAlias { get; set; }

        /// <summary>
        /// ターゲットに資格情報を適用するためのユーザー名
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// パスワード取得メソッド
        /// </summary>
        /// <returns>パスワード</returns>
        public string GetPassword()
        {
            // A null or empty blob yields an empty string, never null, so callers need no null
            // check.
            if (this.CredentialBlob != null && this.CredentialBlob.Length > 0)
            {
                // Bytes are read as UTF-8, the same encoding SetPassword writes, so a password set
                // here reads back unchanged.
                return Encoding.UTF8.GetString(this.CredentialBlob);
            }

            return string.Empty;
        }

        /// <summary>
        /// パスワード設定メソッド
        /// </summary>
        /// <param name="password">設定パスワード</param>
        public void SetPassword(string password)
        {
            // A null or empty password leaves the current blob as it is, so this method cannot
            // clear a stored password.
            if (!string.IsNullOrEmpty(password))
            {
                this.CredentialBlob = Encoding.UTF8.GetBytes(password);
            }
        }
    }
}
