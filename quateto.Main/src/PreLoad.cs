/*
 * Starts two separate thread-pool work items at startup. One loads a fixed list of dependent
 * assemblies by name. The other calls GetPropertiesWithCache on six data entity types. Run returns
 * without waiting, and the two items have no set order relative to each other or to the caller.
 * Errors in either item are logged and written to the trace instead of being thrown.
 */
using System;
using System.Diagnostics;
using zaltaZo.Data.Models;
using System.Reflection;
using zaltaZo.Base.Extensions;

namespace quateto.Main
{
    public static class PreLoad
    {
        public static void Run()
        {
            System.Threading.ThreadPool.QueueUserWorkItem( new System.Threading.WaitCallback(PreloadDependentAssembly) );
            System.Threading.ThreadPool.QueueUserWorkItem( new System.Threading.WaitCallback(PreloadDTODelegate) );
        }


        internal static void PreloadDTODelegate(object param)
        {
            try
            {
                // One try block covers all six calls, so an exception on one type skips every type
                // after it in the list.
                typeof (CONFIG_INFO_DAT).GetPropertiesWithCache();
                typeof (TEACHER_DAT).GetPropertiesWithCache();
                typeof (GAKKI_SETTING_DAT).GetPropertiesWithCache();
                typeof (TEST_SETTING_DAT).GetPropertiesWithCache();
                typeof (CLASS_ASSIGN_DAT).GetPropertiesWithCache();
                typeof (JIDO_DAT).GetPropertiesWithCache();
            }
            catch (Exception ex)
            {
                zaltaZo.Common.Utils.LoggerWrap.Error(ex.Message, ex.StackTrace);
                Trace.WriteLine(String.Format( "Exception on PreLoad.PreloadDTODelegate : {0}", ex.Message ));
            }
        }

        internal static void PreloadDependentAssembly(object param)
        {
            // These are simple names with no version or public key token, so the runtime resolves
            // each through its normal probing, and a name it cannot find throws.
            string[] assemblyNames = new string[]
            {
              // 従来から
              "quateto.Home",
              "Infragistics2.Shared.v12.1",
              "Infragistics2.Win.Misc.v12.1",
              "Infragistics2.Win.v12.1",
              "jalleNo",

              "quateto.ShukeiInput",
              "quateto.ShukeiOutput",
              "quateto.Bunseki",
              "quateto.Settei",
              "quateto.TsuchihyoInput",
              "quateto.TsuchihyoOutput",
              "quateto.Shien",

              // system Dll
              "Accessibility",
              "Microsoft.VisualBasic",
              "System.Data.resources",
              "System.Data.SqlServerCe",
              "System.Drawing.resources",
              "System.EnterpriseServices",
              "System.Transactions",

              // 新規で追加
              "C1.Win.C1Chart.2",
              "Infragistics2.Documents.Core.v12.1",
              "Infragistics2.Documents.Excel.v12.1",
              "Infragistics2.Win.UltraWinEditors.v12.1",
              "Infragistics2.Win.UltraWinGrid.ExcelExport.v12.1",
              "Infragistics2.Win.UltraWinGrid.v12.1"
            };

            foreach (string assemblyName in assemblyNames)
            {
                // Here the try sits inside the loop, so one failed load is logged and the rest of
                // the list is still loaded.
                try
                {
                    Assembly.Load(assemblyName);
                }
                catch (Exception ex)
                {
                    // The error log and the trace both get the message, and the log also gets the
                    // stack trace.
                    zaltaZo.Common.Utils.LoggerWrap.Error(ex.Message, ex.StackTrace);
                    Trace.WriteLine( String.Format( "Exception on PreLoad.PreloadDependentAssembly : {0}", ex.Message ));
                }
            }
        }
    }
}
