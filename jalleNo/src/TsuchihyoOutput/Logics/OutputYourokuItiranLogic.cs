/*
 * Builds a class's guidance-record list workbook from a template beside the executable, letting
 * four sheet writers each fill their part in turn, then saves it read-only. Any failure is logged
 * as a warning and reported as false instead of being thrown.
 */
using jalleNo.Common.Logics;
using jalleNo.TsuchihyoOutput.Logics.ExcelYourokuData;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using zaltaZo.TsuchihyoOutput.Logics;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace jalleNo.TsuchihyoOutput.Logics
{
    public class OutputYourokuItiranLogic : BaseLogic, IOutputYourokuItiranLogic
    {
        /// <summary>
        /// 指導要録一覧ファイル
        /// </summary>
        private const string TemplateYourokuFile = "指導要録一覧テンプレート.xlsx";

        /// <summary>
        /// 指導要録一覧を出力します
        /// </summary>
        /// <param name="yourokuOfClass"></param>
        /// <param name="saveFilePath"></param>
        /// <returns></returns>
        public bool OutputYourokuItiran(List<YourokuItiranDataOfJido> yourokuOfClass,
            string saveFilePath)
        {
            bool success = true;
            try
            {
                // A prior output is made writable first, because this method marks saved files
                // read-only and deleting a read-only file would throw.
                if (File.Exists(saveFilePath))
                {
                    File.SetAttributes(saveFilePath, FileAttributes.Normal);
                    File.Delete(saveFilePath);
                }
                // The template must ship in the application's startup folder.
                string templateFilePath = Path.Combine(Application.StartupPath,
                    TemplateYourokuFile);
                using (ExcelWrap excelBook = new ExcelWrap(templateFilePath, 0))
                {
                    IYourokuSheet[] sheets = new IYourokuSheet[]
                    {
                        new ExcelYourokuData.GakusyuSheet.MeiboSheet(), // 児童名簿
                        new ExcelYourokuData.GakusyuSheet.GakusyuSheet(), // 学習記録
                        new ExcelYourokuData.DoutokuGaikokuSogoSheet.DoutokuGaikokuSogoSheet(),
                        new ExcelYourokuData.KodoTokubetuSheet.KodoTokubetuSheet(),
                    };
                    // Sheets are written in array order into the same workbook, each receiving the
                    // whole class list.
                    foreach (var sheet in sheets)
                    {
                        sheet.OutputData(yourokuOfClass, excelBook);
                    }

                    excelBook.Save(saveFilePath);
                    // Setting read-only after saving also triggers the attribute reset above on
                    // the next run.
                    File.SetAttributes(saveFilePath, FileAttributes.ReadOnly);
                }
            }
            catch (Exception ex)
            {
                // If the exception came after the delete, no output file remains.
                success = false;
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
            return success;
        }
    }
}
