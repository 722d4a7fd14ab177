using System;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Models;
using zaltaZo.Common.Utils;
using System.Xml.XPath;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System.Windows.Forms;
using zaltaZo.Common.Logics;

namespace jalleNo.Common.Logics
{
    public partial class BaseLogic : IBaseLogic, IBLLogic
    {
        /// <summary>
        /// Saves one teacher's large-font preference as a single configuration entry, updating the
        /// existing entry or inserting a new one.
        /// </summary>
        public bool SetConfigInfoDataOfIsLargeFontMode(ConfigDataContext dc, bool isLargeFont, int teacherCd)
        {
            bool result = true;
            try
            {
                // Prepares the update-or-insert before the parameters are built and executed
                // below.
                dc.CONFIG_INFO_DAT.SetPrepareOfUpdateOrInsertByTeacher();

                var param = new CONFIG_INFO_DAT();
                param.TYPE_CD = (int)CONFIG_INFO_TYPE.TEACHER;
                param.GAKUNEN_CD = -1;
                param.CLASS_CD = -1;
                param.TEACHER_CD = teacherCd;
                param.KEY_NAME = "IS_LARGE_FONT_MODE";
                // The flag is stored as the text "1" or "0", so anything reading this entry must
                // compare against these strings.
                param.KEY_VALUE = isLargeFont ? "1" : "0";

                // When the update-or-insert reports failure, false is returned directly and
                // nothing is logged.
                if (!dc.CONFIG_INFO_DAT.ExecuteParametrerOfUpdateOrInsert(param))
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// This is sample and is something wrong. Please create new method by override. 
        /// </summary>
        public virtual string GetIdentityString()
        {
            // A placeholder text that derived logic classes are expected to override.
            return " ++ SomeBaseLogic.GetIdentityString ++";
        }

        /// <summary>
        /// This is sample and is something wrong. Please create new method by override. 
        /// </summary>
        public virtual string GetClassName()
        {
            return " ++ SomeBaseLogic.GetClassName ++";
        }

        /// <summary>
        /// This is sample and is something wrong. Please create new method by override. 
        /// </summary>
        public virtual string GetMessage()
        {
            return " ++ SomeBaseLogic.GetMessage ++";
        }

    }
}
