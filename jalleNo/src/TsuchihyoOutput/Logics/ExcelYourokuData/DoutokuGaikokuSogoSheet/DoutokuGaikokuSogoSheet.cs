/*
 * Handles sheet number 2, which holds moral education, foreign-language activity, integrated study
 * and overall remarks, by running the same four element classes on every grade row of a child.
 * Writing relies on the base OutputData having set JidoRow for the child first. Reading sets
 * JidoRow itself from the linked child's order number. Either way, the child's block is chosen
 * before any grade row is touched. Each element returns its own record object, and reading merges
 * them into one result with MergeYouroku.
 */
using System.Collections.Generic;
using System.Linq;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.TsuchihyoOutput.Logics;

namespace jalleNo.TsuchihyoOutput.Logics.ExcelYourokuData.DoutokuGaikokuSogoSheet
{
    /// <summary>
    /// 道徳・外国語・総合学習-総合所見シート
    /// </summary>
    public class DoutokuGaikokuSogoSheet : YourokuSheetBase
    {
        /// <summary>
        /// 道徳・総合学習シートシート名
        /// </summary>
        private const string DoutokuSheetName = "道徳・外国語・総合学習・総合所見";

        /// <summary>
        /// 道徳・総合学習シートシート番号
        /// </summary>
        private const int DoutokuSheetNum = 2;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DoutokuGaikokuSogoSheet()
        {
            // SheetNum picks the sheet, and SheetName is the value IsValidName compares with the
            // workbook's sheet name.
            this.SheetNum = DoutokuSheetNum;
            this.SheetName = DoutokuSheetName;
        }

        /// <summary>
        /// この学年ブロックのシートに書き込むデータを作成する
        /// </summary>
        /// <param name="youroku">特定の学年ブロックの児童のデータ</param>
        /// <param name="target">対象ファイル</param>
        public override void OutputYouroku(YourokuItiranDataOfJido youroku, ExcelWrap target)
        {
            foreach (var meibo in youroku.MeiboData)
            {
                var costomElements = this.DoutokuSheetElementsFactory(meibo.GakunenCd);
                // Grade g sits g - 1 rows below the child's first row; for example, with JidoRow
                // 2, grade 3 goes to row 4.
                var doSheetRow = this.JidoRow + (meibo.GakunenCd - 1);
                foreach (var element in costomElements)
                {
                    element.OutputData(target, doSheetRow, youroku, meibo.GakunenCd);
                }
            }

        }

        /// <summary>
        /// 要録原稿作成の道徳・外国語・総合学習・総合所見データの読み込みと要録データの作成
        /// </summary>
        /// <param name="hanamaruJido">読み込む児童の値を保持した要録データ</param>
        /// <returns>対象ファイルから読みこまれた要録データ</returns>
        public override YourokuItiranDataOfJido InputYouroku(YourokuItiranDataOfJido hanamaruJido)
        {
            var youroku = new YourokuItiranDataOfJido();

            // Only the first linked child is used; its file and order number decide which workbook
            // and which block are read.
            var linkJido = hanamaruJido.LinkJidoList.FirstOrDefault();
            var file = linkJido.File;
            file.SetSheet(this.SheetNum);

            // OrderNum counts from 1, so order 1 gives TopJidoRow itself, and each later child
            // starts Constants.GakunenCount rows further down.
            this.JidoRow = this.TopJidoRow + (Constants.GakunenCount  * (linkJido.OrderNum - 1));

            // 通った学年数回ループ
            var target = file;
            foreach (var gakunenCd in hanamaruJido.GakunenListToLoad)
            {
                var costomElements = DoutokuSheetElementsFactory(gakunenCd);
                var doSheetRow = this.JidoRow + (gakunenCd - 1);
                foreach (var element in costomElements)
                {
                    var youroku2 = element.InputData(target, doSheetRow, gakunenCd, hanamaruJido.CurrentJidoCd);

                    // Merging after every element collects all four kinds of data for all loaded
                    // grades into one result.
                    youroku = YourokuItiranDataOfJido.MergeYouroku(youroku, youroku2);
                }
            }

            return youroku;
        }

        /// <summary>
        /// 各要素生成のもと
        /// </summary>
        /// <param name="gakunenCd">学年</param>
        /// <returns>各要素のインスタンスのリスト</returns>
        private List<IDoutokuSheetElement> DoutokuSheetElementsFactory(int gakunenCd)
        {
            // gakunenCd is not used; every grade gets fresh instances of the same four elements,
            // in this order.
            List<IDoutokuSheetElement> customElements = null;

            // このシートに関しては全学年一緒
            customElements = new List<IDoutokuSheetElement>()
            {
                new Doutoku(),
                new SogoSyoken(),
                new GaikokugoKatudo(),
                new SogoGakusyu()
            };

            return customElements;
        }
    }
}
