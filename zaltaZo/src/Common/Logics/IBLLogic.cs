namespace zaltaZo.Common.Logics
{
    /// <summary>
    /// ビジネスロジックの基底インターフェースです。
    /// BLLogicLib.CreateObject が返し、呼び出し側が各ロジックのインターフェースにキャストします。
    /// </summary>
    public interface IBLLogic
    {
    }
}
