using System.Collections.Generic;
using quateto.Common.Logics;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.TsuchihyoOutput.Logics;

namespace quateto.TsuchihyoOutput.Logics
{
    /// <summary>   Output youroku itiran logic. </summary>
    public class OutputYourokuItiranLogic
    {
        /// <summary>   Constructor. </summary>
        /// <param name="logicId">  Identifier for the logic. </param>
        public OutputYourokuItiranLogic(BLCLSID logicId)
        {
            // The factory builds the business object for logicId; the cast throws
            // InvalidCastException if it does not implement IOutputYourokuItiranLogic.
            YourokuItiranLogicBl = (IOutputYourokuItiranLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        protected IOutputYourokuItiranLogic YourokuItiranLogicBl { get; set; }

        /// <summary>   Outputs the youroku itiran described by yourokuOfClass. </summary>
        /// <param name="yourokuOfClass">   The youroku of class. </param>
        /// <param name="filePath">         Full pathname of the file. </param>
        /// <returns>   True if it succeeds, false if it fails. </returns>
        public bool OutputYourokuItiran(List<YourokuItiranDataOfJido> yourokuOfClass, string filePath)
        {
            // Writing the file at filePath is left entirely to the business layer.
            return YourokuItiranLogicBl.OutputYourokuItiran(yourokuOfClass, filePath);
        }
    }
}
