namespace quateto.Shien.Controls.Main.Sub
{
    /// <summary>
    /// 児童名表示タイプ (SyoujouSettingValue.JIDO_TYPE): how the pupil's name is shown on a certificate.
    /// </summary>
    internal enum JidoType
    {
        /// <summary>漢字氏名</summary>
        Kanzy = 1
    }
}
