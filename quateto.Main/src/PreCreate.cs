/*
 * Pays the slow first-time cost of building Infragistics controls and ADO.NET data objects on a
 * thread-pool thread, so later creation on the screen path is faster. Run queues PreCreateObject
 * and returns at once. PreCreateObject builds a label and a grid with one column. It then builds a
 * one-row DataTable and binds it to that grid, writing a performance log mark before each step.
 * Every object is local and discarded afterwards, and an exception is caught, logged and traced
 * rather than passed to the caller.
 */
using System;
using System.Diagnostics;
using Infragistics.Win.UltraWinGrid;

namespace quateto.Main
{
    public static class PreCreate
    {
        public static void Run()
        {
            // Nothing here waits for the work item, so the warm-up overlaps with the rest of
            // startup.
            System.Threading.ThreadPool.QueueUserWorkItem( new System.Threading.WaitCallback(PreCreateObject) );
        }

        internal static void PreCreateObject(object param)
        {
            try
            {

                // Infragistics.Win.Misc.UltraLabel を事前に作成しておく
                //     → コンストラクタ内の RuntimeEnvironment.GetRuntimeDirectory() が遅いため
                zaltaZo.Common.Utils.LoggerWrap.Analyze(zaltaZo.Common.Utils.PerformanceEnum.Load, "new Infragistics.Win.Misc.UltraLabel");
                Infragistics.Win.Misc.UltraLabel l = new Infragistics.Win.Misc.UltraLabel();

                // UltraGrid でも上記問題が起きるため、事前作成
                zaltaZo.Common.Utils.LoggerWrap.Analyze(zaltaZo.Common.Utils.PerformanceEnum.Load, "new Infragistics.Win.UltraWinGrid");
                Infragistics.Win.UltraWinGrid.UltraGrid ug = new Infragistics.Win.UltraWinGrid.UltraGrid();
                zaltaZo.Common.Utils.LoggerWrap.Analyze(zaltaZo.Common.Utils.PerformanceEnum.Load, "ug.DisplayLayout.Bands[0]");
                // Reading the first band and adding a column runs the grid's layout code once,
                // before any real grid needs it.
                UltraGridBand b = ug.DisplayLayout.Bands[0];

                b.Columns.Add("key", "caption");

                // DataTable 等は碁に連続作成すると遅くなるため、見せかけのデータを入力しておく
                zaltaZo.Common.Utils.LoggerWrap.Analyze(zaltaZo.Common.Utils.PerformanceEnum.Load, "new System.Data.DataTable()");
                System.Data.DataTable dt = new System.Data.DataTable();
                zaltaZo.Common.Utils.LoggerWrap.Analyze(zaltaZo.Common.Utils.PerformanceEnum.Load, "new System.Data.DataColumn()");
                System.Data.DataColumn dc = new System.Data.DataColumn();

                zaltaZo.Common.Utils.LoggerWrap.Analyze(zaltaZo.Common.Utils.PerformanceEnum.Load, "System.Type.GetType");
                // Looking the type up by its name also exercises the runtime type lookup, not just
                // the DataColumn setup.
                dc.DataType = System.Type.GetType("System.String");
                dc.ColumnName = "key";
                dc.DefaultValue = "0";
                dt.Columns.Add(dc);
                // The row's value overrides the default, so the table ends up with one row whose
                // "key" is "1" rather than "0".
                System.Data.DataRow dr = dt.NewRow();
                dr["key"]="1";
                dt.Rows.Add(dr);

                // 下記2行は時間掛かるが、実態に使われるときに生成されるかどうか不明なので、そのようにしておく
                zaltaZo.Common.Utils.LoggerWrap.Analyze(zaltaZo.Common.Utils.PerformanceEnum.Load, "dnew BindingSource(dt, null)");
                // With a null data member, the BindingSource binds the grid to the table itself,
                // which runs the grid's data-binding setup.
                ug.DataSource = new System.Windows.Forms.BindingSource(dt, null);

                zaltaZo.Common.Utils.LoggerWrap.Analyze(zaltaZo.Common.Utils.PerformanceEnum.Load, "PreCreateObject_E");
            }
            catch (Exception ex)
            {
                // Exceptions stop the remaining steps but are only logged, so a failed warm-up
                // leaves the application running.
                zaltaZo.Common.Utils.LoggerWrap.Error(ex.Message, ex.StackTrace);
                Trace.WriteLine( String.Format( "Exception on PreLoad.PreloadDTODelegate : {0}", ex.Message ) );
            }
        }
    }
}
