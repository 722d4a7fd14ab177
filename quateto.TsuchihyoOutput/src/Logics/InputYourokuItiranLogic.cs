using System.Collections.Generic;
using quateto.Common.Logics;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.TsuchihyoOutput.Logics;

namespace quateto.TsuchihyoOutput.Logics
{
    /// <summary>   Input youroku itiran logic. </summary>
    public class InputYourokuItiranLogic
    {
        /// <summary>   Constructor. </summary>
        /// <param name="logicId">  Identifier for the logic. </param>
        public InputYourokuItiranLogic(BLCLSID logicId)
        {
            // Every call in this class forwards to the business object the factory builds for
            // logicId. The cast throws InvalidCastException if that object does not implement
            // IInputYourokuItiranLogic.
            InputYourokuItiranBl = (IInputYourokuItiranLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        /// <summary>
        /// Protected with a setter so a derived class can replace the business object.
        /// </summary>
        protected IInputYourokuItiranLogic InputYourokuItiranBl { get; set; }

        /// <summary>   Inputs a youroku itiran. </summary>
        /// <param name="source">   Source for the. </param>
        /// <param name="dest">     [out] Destination for the. </param>
        /// <returns>   The t:System.Boolean. </returns>
        public bool InputYourokuItiran(List<YourokuItiranDataOfJido> source, out List<YourokuItiranDataOfJido> dest)
        {
            // dest is assigned by the business layer and handed back unchanged.
            return InputYourokuItiranBl.InputYourokuItiran(source, out dest);
        }

        /// <summary>   Gets excel files. </summary>
        /// <param name="paths">    Full pathname of the file. </param>
        /// <returns>   The excel files. </returns>
        public IEnumerable<ExcelWrap> GetExcelFiles(IEnumerable<string> paths)
        {
            return InputYourokuItiranBl.GetExcelFiles(paths);
        }

        /// <summary>   Converts this object to a tuuti cache data. </summary>
        /// <param name="yourokuOfClass">   The youroku of class. </param>
        /// <returns>   The given data converted to a TuutiCacheDataOfClass. </returns>
        public TuutiCacheDataOfClass ConvertToTuutiCacheData(List<YourokuItiranDataOfJido> yourokuOfClass)
        {
            return InputYourokuItiranBl.ConvertToTuutiCacheData(yourokuOfClass);
        }

        /// <summary>   Validates the file format described by files. </summary>
        /// <param name="files">    The files. </param>
        /// <returns>   True if it succeeds, false if it fails. </returns>
        public bool ValidateFileFormat(IEnumerable<ExcelWrap> files)
        {
            return InputYourokuItiranBl.ValidateFileFormat(files);
        }

        /// <summary>   Validates the future data described by files. </summary>
        /// <param name="files">    The files. </param>
        /// <param name="outFiles"> [out] The out files. </param>
        /// <returns>   True if it succeeds, false if it fails. </returns>
        public bool ValidateFutureData(IEnumerable<ExcelWrap> files, out List<ExcelWrap> outFiles)
        {
            // outFiles is passed through unchanged from the business layer.
            return InputYourokuItiranBl.ValidateFutureData(files, out outFiles);
        }

        /// <summary>   Sets the jido matching data. </summary>
        /// <param name="files">            The files. </param>
        /// <param name="hanamaruJidoList"> List of hanamaru jidoes. </param>
        /// <returns>   Null if it fails, else the jido matching data. </returns>
        public List<YourokuItiranDataOfJido> SetJidoMatchingData(IEnumerable<ExcelWrap> files,
                                                                 List<YourokuItiranDataOfJido> hanamaruJidoList)
        {
            return InputYourokuItiranBl.SetJidoMatchingData(files, hanamaruJidoList);
        }
    }
}
