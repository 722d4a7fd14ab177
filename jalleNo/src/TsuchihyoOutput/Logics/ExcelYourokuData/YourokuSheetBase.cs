/*
 * Sets out the row layout shared by every record sheet. Children are stacked in blocks of
 * Constants.GakunenCount rows starting at TopJidoRow, with the order number in column 0, the name
 * in column 1, and one row per grade inside each block. OutputData and LoadJidoListFromExcel walk
 * these blocks, and InputData hands one linked child to the subclass's InputYouroku. JidoRow is
 * shared mutable state that each walk overwrites before subclass code reads it, so one instance
 * should not run two of these passes at once. Every public method selects SheetNum on the
 * ExcelWrap first, because the wrapper reads and writes its current sheet.
 */
using System;
using System.Collections.Generic;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Constants;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.TsuchihyoOutput.Logics;
using jalleNo.TsuchihyoOutput.Logics.ExcelYourokuData.GakusyuSheet;

namespace jalleNo.TsuchihyoOutput.Logics.ExcelYourokuData
{
    /// <summary>
    /// 各シートのひな形
    /// </summary>
    public abstract class YourokuSheetBase : IYourokuSheet
    {
        /// <summary>
        /// 児童名が最初に出力されるシートの最初の行
        /// </summary>
        /// ここから感覚を開けて、同じ処理をしていく
        private const int TopJidoRowBase = 2;

        /// <summary>
        /// 通し番号を出力するカラム
        /// </summary>
        private const int OrderNumColumn = 0;

        /// <summary>
        /// 児童名を出力するカラム
        /// </summary>
        private const int JidoNameColumn = 1;

        /// <summary>
        /// 最初に児童の名前を書く場所の行
        /// </summary>
        public int TopJidoRow { get; set; }

        /// <summary>
        /// 児童の名前を書く行
        /// </summary>
        public int JidoRow { get; set; }

        /// <summary>
        /// シートの番号
        /// </summary>
        public int SheetNum{ get; set; }

        /// <summary>
        /// シート名
        /// </summary>
        public string SheetName { get; set; }

        /// <summary>、
        /// コンストラクタ
        /// </summary>
        public YourokuSheetBase()
        {
            // TopJidoRow is publicly settable, so it can change after construction; every row
            // formula here starts from it.
            this.TopJidoRow = TopJidoRowBase;
        }

        /// <summary>
        /// 児童名を出力する
        /// </summary>
        /// <param name="jidoName">出力する児童名</param>
        /// <param name="target">対象ファイル</param>
        public virtual void OutputJidoName(string jidoName, ExcelWrap target)
        {
            // Writes at JidoRow, so callers must set JidoRow for the child before calling.
            target.SetValueToSheet(this.JidoRow, JidoNameColumn, jidoName);
        }

        /// <summary>
        /// 児童が通っていた学年ごとのデータを出力する
        /// </summary>
        /// <param name="yourokuOfClass">1組の全児童の要録データ</param>
        /// <param name="target">対象ファイル</param>
        public void OutputData(List<YourokuItiranDataOfJido> yourokuOfClass, ExcelWrap target)
        {

            // The order of yourokuOfClass decides the block order, and the first child goes at
            // TopJidoRow.
            target.SetSheet(this.SheetNum);
            
            // 児童ごとのループ
            var jidoCount = 0; // ループカウント
            foreach (var youroku in yourokuOfClass)
            {
                // For example, the third child (jidoCount 2) starts at TopJidoRow + 2 ×
                // GakunenCount, which is the JidoRow that OutputYouroku then sees.
                this.JidoRow =  this.TopJidoRow + (Constants.GakunenCount * jidoCount);
                
                //児童名の出力
                this.OutputJidoName(youroku.JidoName, target);
                //児童の各要素の出力
                this.OutputYouroku(youroku, target);
                jidoCount++;
            }
        }

        
        /// <summary>
        /// 要録原稿作成への児童データの読み込みと児童の要録データの作成
        /// </summary>
        /// <param name="hanamaruJido">出力する要録データ</param>
        /// <returns>対象ファイルから読みこまれた要録データ</returns>
        public YourokuItiranDataOfJido InputData(YourokuItiranDataOfJido hanamaruJido)
        {
            // Any status other than Connected returns an empty record without reading the sheet.
            var youroku = new YourokuItiranDataOfJido();

            //ハナマル上の児童を読み込んでいるならば
            if (hanamaruJido.LinkStatus == LinkStatus.Connected)
            {
                //要録データを取得
                youroku = this.InputYouroku(hanamaruJido);
            }

            return youroku;
        }

        /// <summary>
        /// シートから取り込む対象の児童があるかどうか
        /// </summary>
        /// <param name="target">読み取り対象のファイル</param>
        /// <returns>取り込む対象の児童があるならばTrue</returns>
        public bool HasLoadableHeadJido(ExcelWrap target)
        {
            target.SetSheet(this.SheetNum);
            // 指定セルの値をいれる、1行目も取り込むのは、残っている一人目が最後に消されるようになるのを防ぎたいため
            var headNum = target.GetCell(this.TopJidoRow, JidoNameColumn).ToString();
            // Only the first block's name cell is checked; if it is empty, this returns false even
            // when later blocks hold names.
            if (headNum.Equals(string.Empty))
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// 対象とするシートかどうかを返す
        /// </summary>
        /// <param name="target">読み込み対象</param>
        /// <returns>対象とするシートかどうか</returns>
        public bool IsValidName(ExcelWrap  target)
        {
            target.SetSheet(this.SheetNum);
            // This is an exact, case-sensitive comparison of the name of the sheet at SheetNum
            // with SheetName.
            return this.SheetName.Equals(target.GetSheetName());
        }

        /// <summary>
        /// 通っていた学年のリストを作る
        /// </summary>
        /// <param name="target">処理の対象となるファイル</param>
        /// <param name="gakunenList">取得できるかどうかを調べる学年</param>
        /// <returns>リンクしている児童リスト</returns>
        public List<LinkJidoData> LoadJidoListFromExcel(ExcelWrap target, int[] gakunenList)
        {
            target.SetSheet(this.SheetNum);

            var jidoList = new List<LinkJidoData>();
            var row = 0;

            // ファイルがループの最終行を知らないため、Doするか否かは中でif文をかかなくてはならない
            while (true)
            {
                // The sheet is scanned block by block. When the loop ends, JidoRow is left on the
                // first block that failed the check, not on the last child found.
                this.JidoRow = this.TopJidoRow + (Constants.GakunenCount * row);
                var orderNum = 0;
                var orderNumInCell    =  target.GetCell(this.JidoRow, OrderNumColumn).ToString();


                var jidoName =target.GetCell(this.JidoRow, JidoNameColumn).ToString();
                // The scan stops at the first block whose order cell is not an integer or whose
                // name is empty, so a gap ends the list and any children after it are not read.
                if (!int.TryParse(orderNumInCell, out orderNum) || jidoName.Equals(string.Empty))
                {
                    break;
                }

                //出力した日の学年の児童の名前、学年、番号から児童を特定できるようにする
                //児童要録データ
                var youroku = new YourokuItiranDataOfJido();
                //リンクする児童の情報
                var linkJido = new LinkJidoData();
                //リンクする児童の書く向こう学年の学級リスト
                linkJido.GakkyuList = new List<MeiboData>();

                foreach (var gakunen in gakunenList)
                {
                    //各学年の番号が書いてある行
                    var gakunenRow = this.JidoRow + gakunen - 1;
                    //学級のシート要素
                    var sheet = new Gakkyu();
                    //学級のデータを取り込む
                    youroku = sheet.InputData(target, gakunenRow, gakunen, - 1);

                    //リンクする児童の学級リストに取り込んだ学級リストを足し合わせる
                    linkJido.GakkyuList.AddRange(youroku.MeiboData);
                }

                // Subclasses later use this order number in OrderNum - 1 to find the child's block
                // again, as DoutokuGaikokuSogoSheet.InputYouroku does.
                linkJido.OrderNum = orderNum;
                linkJido.JidoName = jidoName;

                jidoList.Add(linkJido);
                row++;
            }

            return jidoList;
        }



        /// <summary>
        /// この学年ブロックのシートに書き込むデータを作成する
        /// </summary>
        /// <param name="youroku">各学年ブロックについて，児童の共通情報</param>
        /// <param name="target">対象ファイル</param>
        public abstract void OutputYouroku(YourokuItiranDataOfJido youroku, ExcelWrap target);
     
        /// <summary>
        /// 要録原稿作成の学年ブロックのデータの読み込みと学年ブロックの要録データの作成
        /// </summary>
        /// <param name="hanamaruJido">読み込む児童の値を保持した要録データ</param>
        /// <returns>学年ブロックのデータが取り込まれた児童要録データ</returns>
        public abstract YourokuItiranDataOfJido InputYouroku( YourokuItiranDataOfJido hanamaruJido);
    }
}
