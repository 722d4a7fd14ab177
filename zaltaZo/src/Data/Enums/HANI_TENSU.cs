namespace zaltaZo.Data.Enums
{
    /// <summary>
    /// 評価範囲の段階: the 3, 2, 1 scale that GetDisplayHyokaMark shows as A, B, C.
    /// </summary>
    public enum HANI_TENSU
    {
        C = 1,
        B = 2,
        A = 3
    }
}
