/*
 * Forwards score calculation and grid building for one output view to a business-logic object
 * created at runtime from a class id. The list methods form a chain through their parameters: a
 * problem score list feeds the student score method, both feed GetTyuuiKeisuData, and the
 * resulting lists feed the average and DataTable builders. Each of the four column methods gets a
 * column-setting list from the BL object, adds it to an Infragistics band through FormCommonLogic
 * and sets the band's default row height from the object's scale data. isSP reaches only the
 * left-side lists, and the right-side lists are built from problem score data.
 */
using System.Collections.Generic;
using System.Data;
using quateto.Common.Logics;
using quateto.Common.Misc;
using zaltaZo.Common.Logics;
using zaltaZo.Common.Misc;
using zaltaZo.Data.Entities;
using zaltaZo.Data.Enums;
using zaltaZo.Data.Models;
using zaltaZo.Properties;
using zaltaZo.ShukeiOutput.Logics;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;

namespace quateto.ShukeiOutput.Logics
{
    public class OutputHannoSPLogic
    {
        /// <summary>
        /// Set once in the constructor. Every method delegates to it, so its implementation decides
        /// both the column layouts and the computed scores.
        /// </summary>
        private IOutputHannoSPLogic outputHannoSPLogicBl;

        /// <summary>
        /// The explicit cast throws InvalidCastException if the factory returns an object that does
        /// not implement IOutputHannoSPLogic.
        /// </summary>
        public OutputHannoSPLogic(BLCLSID logicId)
        {
            //ロジックBL生成
            this.outputHannoSPLogicBl = (IOutputHannoSPLogic)BLLogicLoader.GetBLFactory().CreateObject(logicId);
        }

        //スケール設定
        public void SetScaleOfGrid(CurrentSettingValues setting)
        {
            // Scale state stays in the BL object. The column methods read DEFAULT_HEIGHT back from
            // it after adding columns, so they pick up whatever scale it holds at that moment.
            outputHannoSPLogicBl.SetScaleOfGrid(setting);
        }

        // 列追加(スプレッドシート用の処理とSPで全ての出力用の処理)
        public void AddDataColumnLeft(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, bool isSP)
        {
            //表示列リスト生成
            List<AddGridColumnSetting> displayColumnList = outputHannoSPLogicBl.AddDataColumnLeft(isSP);

            // 列追加
            FormCommonLogic.AddUnboundGridColumn(displayColumnList, band, rightAdjust, !light, isTotal, light);

            //デフォルト高さをセット
            band.Override.DefaultRowHeight = this.outputHannoSPLogicBl.GetGridScaleData().DEFAULT_HEIGHT;
        }

        // 列追加(スプレッドシート用の処理とSPで全ての出力用の処理)
        public void AddDataColumnLeftB(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, OutputHannoSPData heikinData, bool isSP)
        {
            //表示列リスト生成
            List<AddGridColumnSetting> displayColumnList = outputHannoSPLogicBl.AddDataColumnLeftB(heikinData, isSP);

            // 列追加
            FormCommonLogic.AddUnboundGridColumn(displayColumnList, band, rightAdjust, !light, isTotal, light);

            //デフォルト高さをセット
            band.Override.DefaultRowHeight = this.outputHannoSPLogicBl.GetGridScaleData().DEFAULT_HEIGHT;
        }


        // 列追加(後方部分)スプシとSPを兼ねる
        public void AddDataColumnRight(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, List<OutputHannoSPData> problemScoreData)
        {
            //表示列リスト生成
            List<AddGridColumnSetting> displayColumnList = outputHannoSPLogicBl.AddDataColumnRight(problemScoreData);

            // 列追加
            FormCommonLogic.AddUnboundGridColumn(displayColumnList, band, rightAdjust, !light, isTotal, light);

            //デフォルト高さをセット
            band.Override.DefaultRowHeight = this.outputHannoSPLogicBl.GetGridScaleData().DEFAULT_HEIGHT;
        }


        // 列追加(後方部分)
        public void AddDataColumnRightB(UltraGridBand band, Appearance rightAdjust, bool isTotal, bool light, List<OutputHannoSPData> problemScoreData)
        {
            //表示列リスト生成
            List<AddGridColumnSetting> displayColumnList = outputHannoSPLogicBl.AddDataColumnRightB(problemScoreData);

            // 列追加
            FormCommonLogic.AddUnboundGridColumn(displayColumnList, band, rightAdjust, !light, isTotal, light);

            //デフォルト高さをセット
            band.Override.DefaultRowHeight = this.outputHannoSPLogicBl.GetGridScaleData().DEFAULT_HEIGHT;
        }


        // 問別得点リストを取得する
        public List<OutputHannoSPData> GetProblemScoreData(List<TangenSetumonData> tangenSetumonData, List<JidoTokutenData> jidoTokutenData, CurrentSettingValues setting, bool isSP)
        {
            // Start of the score chain. Its result has the type that the student score method,
            // GetTyuuiKeisuData and both right-column methods take as problemScoreData, so a list
            // like it has to exist before those calls.
            return this.outputHannoSPLogicBl.GetProblemScoreData(tangenSetumonData, jidoTokutenData, setting, isSP);
        }

        //生徒別得点リスト作成
        public List<OutputHannoSPData> GetStudentScoreData(List<JidoData> jidoData, List<JidoTokutenData> jidoTokutenData, List<OutputHannoSPData> problemScoreData, CurrentSettingValues setting, bool isSP)
        {
            // Takes a problem score list as well as the raw student scores, so the problem list
            // has to be available before the student list can be built. isSP is passed on
            // unchanged.
            return this.outputHannoSPLogicBl.GetStudentScoreData(jidoData, jidoTokutenData, problemScoreData, setting, isSP);
        }

        // 注意計数リストを取得する
        public List<OutputHannoSPData> GetTyuuiKeisuData(List<JidoData> jidoData, List<JidoTokutenData> jidoTokutenData, List<OutputHannoSPData> studentScoreData, List<OutputHannoSPData> problemScoreData, CurrentSettingValues setting, bool isSP)
        {
            // Needs both the student and problem score lists, so it can only run once both have
            // been built.
            return this.outputHannoSPLogicBl.GetTyuuiKeisuData(jidoData, jidoTokutenData, studentScoreData, problemScoreData, setting, isSP);
        }

        // 生徒得点表の平均得点を算出する
        public OutputHannoSPData GetHeikinStudentScoreData(List<OutputHannoSPData> studentScoreData, List<OutputHannoSPData> tyuuiKeisuData)
        {
            // Returns a single OutputHannoSPData rather than a list, built from the student list
            // and the GetTyuuiKeisuData list. That type is what AddDataColumnLeftB accepts as
            // heikinData.
            return this.outputHannoSPLogicBl.GetHeikinStudentScoreData(studentScoreData, tyuuiKeisuData);
        }

        // 児童一覧アウトプットデータを作成
        public DataTable CreateJidoForGridData(List<OutputHannoSPData> studentScoreData, List<OutputHannoSPData> tyuuiKeisuData)
        {
            // Builds from the same two lists as the average, so the grid rows and the average line
            // rest on one set of inputs.
            return this.outputHannoSPLogicBl.CreateJidoForGridData(studentScoreData, tyuuiKeisuData);
        }

        /// <summary>
        /// 観点得点率アウトプットデータを生成する。
        /// </summary>
        public DataTable CreateTokutenForGridData(List<OutputHannoSPData> studentScoreData, List<OutputHannoSPData> problemScoreData, List<JidoTokutenData> jidoTokutenData)
        {
            // Unlike the other builders, this one also takes the raw jidoTokutenData alongside the
            // student and problem lists.
            return this.outputHannoSPLogicBl.CreateTokutenForGridData(studentScoreData, problemScoreData, jidoTokutenData);
        }
    }
}
