/*
 * Holds the first and last row and column that bound a rectangular range.
 */
namespace zaltaZo.Data.Entities
{
    public class MatrixRangeData
    {
        public int FirstRow { get; set; }
        public int LastRow { get; set; }
        public int FirstColumn { get; set; }
        public int LastColumn { get; set; }
    }
}
