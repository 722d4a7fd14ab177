/*
 * Interface extending IBLLogic whose one member turns an Excel template file name into a path.
 */
using zaltaZo.Common.Logics;

namespace zaltaZo.TsuchihyoOutput.Logics
{
    public interface IExcelBaseLogic : IBLLogic
    {
        string GetFilePathOfExcelTemplate(string fileName);
    }
}
