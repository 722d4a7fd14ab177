/*
 * Turns a BLCLSID value into a freshly constructed business-logic object.
 * BLLogicLib.CreateFactoryObject hands out a new BlClassFactory typed only as object, so a caller
 * must cast it to IBlClassFactory or BlClassFactory before it can call CreateObject. CreateObject
 * is a single switch in which each case builds a new instance with new. No object is cached or
 * shared between calls, and the factory itself keeps no state. IDs without a case yield null, and
 * two IDs map to the same class, CommonTuutiBunreiLogic.
 */
using jalleNo.Bunseki.Logics;
using jalleNo.Common.Logics;
using jalleNo.Home.Logics;
using jalleNo.Main.Logics;
using jalleNo.Settei.Logics;
using jalleNo.Shien.Logics;
using jalleNo.ShukeiInput.Logics;
using jalleNo.ShukeiOutput.Logics;
using jalleNo.TsuchihyoInput.Logics;
using jalleNo.TsuchihyoOutput.Logics;
using zaltaZo.Common.Logics;
using zaltaZo.Data.Enums;

namespace jalleNo.Factory
{
    #region "クラスファクトリ拡張クラス"

    /// <summary>
    /// クラスファクトリ拡張クラス
    /// </summary>
    public static class BLLogicLib
    {
        /// <summary>
        /// クラスファクトリ新規作成
        /// </summary>
        /// <returns></returns>
        public static object CreateFactoryObject()
        {
            // Because the return type is object, nothing here checks what the caller casts it to.
            // A cast to any type other than BlClassFactory or one it implements fails at run time
            // with InvalidCastException. BlClassFactory has no fields, so every instance created
            // here behaves identically, and creating one per call costs only an allocation.
            return new BlClassFactory();
        }
    }

    #endregion

    #region BlClassFactory

    /// <summary>
    /// Blクラスファクトリ
    /// </summary>
    public class BlClassFactory : IBlClassFactory
    {
        /// <summary>
        /// The constructor is empty and the class declares no fields, so construction does no work
        /// and any number of factories can exist side by side.
        /// </summary>
        public BlClassFactory() { }

        #region IBlClassFactory メンバ

        /// <summary>
        /// インスタンス返却
        /// </summary>
        /// <param name="clsid"></param>
        /// <returns></returns>
        public IBLLogic CreateObject(BLCLSID clsid)
        {
            // Starting at null is what makes the method return null for any ID that reaches the
            // default branch. Every listed case overwrites it before its break.
            IBLLogic rtnValue = null;

            // Each case constructs with new, so two calls with the same ID return two distinct
            // objects, and nothing set on one is seen by the other. Except for TuutiBunreiLogic,
            // every case builds the class whose name matches the ID member; follow that pattern
            // when adding a case. Each class assigned must implement IBLLogic or the assignment
            // does not compile, and a member may carry only one case label because duplicate
            // labels are a compile error. Constructor exceptions are not caught and reach the
            // caller.
            switch (clsid)
            {
                // Requesting BaseLogic yields a plain BaseLogic. CommonTuutiBunreiLogic, built
                // further down, derives from BaseLogic but is never returned for this ID.
                case BLCLSID.BaseLogic:
                    rtnValue = new BaseLogic();
                    break;
                // C# rejects fall-through from a case that has a body, so every non-empty case
                // here must end in break. The only shared body is the one reached by the empty
                // CommonTuutiBunreiLogic label.
                case BLCLSID.BunsekiAttitudeAndResultLogic:
                    rtnValue = new BunsekiAttitudeAndResultLogic();
                    break;
                case BLCLSID.BunsekiSindanKantenLogic:
                    rtnValue = new BunsekiSindanKantenLogic();
                    break;
                case BLCLSID.BunsekiSindanOutputLogic:
                    rtnValue = new BunsekiSindanOutputLogic();
                    break;
                case BLCLSID.BunsekiSindanTangenLogic:
                    rtnValue = new BunsekiSindanTangenLogic();
                    break;
                case BLCLSID.BackupLogic:
                    rtnValue = new BackupLogic();
                    break;
                case BLCLSID.LeftNaviLogic:
                    rtnValue = new LeftNaviLogic();
                    break;
                case BLCLSID.ReportBaseLogic:
                    rtnValue = new ReportBaseLogic();
                    break;
                // TuutiBunreiLogic has no body of its own and falls through to the
                // CommonTuutiBunreiLogic construction. That class implements both
                // zaltaZo.Common.Logics.ICommonTuutiBunreiLogic and
                // zaltaZo.TsuchihyoOutput.Logics.ITuutiBunreiLogic, so the result of either ID can
                // be cast to either interface. Each request still gets a separate instance; the
                // two IDs do not share one object.
                case BLCLSID.CommonTuutiBunreiLogic:
                case BLCLSID.TuutiBunreiLogic:
                    rtnValue = new CommonTuutiBunreiLogic();
                    break;
                case BLCLSID.TopHomeLogic:
                    rtnValue = new TopHomeLogic();
                    break;
                case BLCLSID.MainLogic:
                    rtnValue = new MainLogic();
                    break;
                // The Settei cases run through SetteiSyussekiboLogic. SetteiHyokaTangenLogic,
                // SetteiCustomBunreiLogic and SetteiSyussekiboLogic sit after
                // SetteiTokubetuKatudoTypeLogic instead of in alphabetical order. Case order has
                // no effect, because a switch on an enum jumps straight to the matching label.
                case BLCLSID.SetteiAddPrevTangenLogic:
                    rtnValue = new SetteiAddPrevTangenLogic();
                    break;
                case BLCLSID.SetteiAutoHyoteiLogic:
                    rtnValue = new SetteiAutoHyoteiLogic();
                    break;
                case BLCLSID.SetteiAutoYourokuHyokaLogic:
                    rtnValue = new SetteiAutoYourokuHyokaLogic();
                    break;
                case BLCLSID.SetteiClassLogic:
                    rtnValue = new SetteiClassLogic();
                    break;
                case BLCLSID.SetteiCustomTypeLogic:
                    rtnValue = new SetteiCustomTypeLogic();
                    break;
                case BLCLSID.SetteiDataLockLogic:
                    rtnValue = new SetteiDataLockLogic();
                    break;
                case BLCLSID.SetteiGaikokugoKatudoTypeLogic:
                    rtnValue = new SetteiGaikokugoKatudoTypeLogic();
                    break;
                case BLCLSID.SetteiGakkoLogic:
                    rtnValue = new SetteiGakkoLogic();
                    break;
                case BLCLSID.SetteiGakusyuKantenLogic:
                    rtnValue = new SetteiGakusyuKantenLogic();
                    break;
                case BLCLSID.SetteiHyokakijyunLogic:
                    rtnValue = new SetteiHyokakijyunLogic();
                    break;
                case BLCLSID.SetteiJidoLogic:
                    rtnValue = new SetteiJidoLogic();
                    break;
                case BLCLSID.SetteiJyunkyoHakkoLogic:
                    rtnValue = new SetteiJyunkyoHakkoLogic();
                    break;
                case BLCLSID.SetteiKanitaiHyokaLogic:
                    rtnValue = new SetteiKanitaiHyokaLogic();
                    break;
                case BLCLSID.SetteiKodoTypeLogic:
                    rtnValue = new SetteiKodoTypeLogic();
                    break;
                case BLCLSID.SetteiOmomiLogic:
                    rtnValue = new SetteiOmomiLogic();
                    break;
                case BLCLSID.SetteiSogoGakusyuJikanTypeLogic:
                    rtnValue = new SetteiSogoGakusyuJikanTypeLogic();
                    break;
                case BLCLSID.SetteiSyosetumonLogic:
                    rtnValue = new SetteiSyosetumonLogic();
                    break;
                case BLCLSID.SetteiTeacherLogic:
                    rtnValue = new SetteiTeacherLogic();
                    break;
                case BLCLSID.SetteiTestLogic:
                    rtnValue = new SetteiTestLogic();
                    break;
                case BLCLSID.SetteiTokubetuKatudoTypeLogic:
                    rtnValue = new SetteiTokubetuKatudoTypeLogic();
                    break;
                case BLCLSID.SetteiHyokaTangenLogic:
                    rtnValue = new SetteiHyokaTangenLogic();
                    break;
                case BLCLSID.SetteiCustomBunreiLogic:
                    rtnValue = new SetteiCustomBunreiLogic();
                    break;
                case BLCLSID.SetteiSyussekiboLogic:
                    rtnValue = new SetteiSyussekiboLogic();
                    break;
                case BLCLSID.SienNameSealLogic:
                    rtnValue = new SienNameSealLogic();
                    break;
                case BLCLSID.SienSyoujouLogic:
                    rtnValue = new SienSyoujouLogic();
                    break;
                case BLCLSID.SienKobetsuPrintLogic:
                    rtnValue = new SienKobetsuPrintLogic();
                    break;
                case BLCLSID.SienBookPrintLogic:
                    rtnValue = new SienBookPrintLogic();
                    break;
                // Five Input IDs are listed here. The sixth, InputYourokuItiranLogic, appears
                // further down and behaves the same as these.
                case BLCLSID.InputKanitaiLogic:
                    rtnValue = new InputKanitaiLogic();
                    break;
                case BLCLSID.InputMarubatuItiranLogic:
                    rtnValue = new InputMarubatuItiranLogic();
                    break;
                case BLCLSID.InputMarubatuJidoLogic:
                    rtnValue = new InputMarubatuJidoLogic();
                    break;
                case BLCLSID.InputTensuItiranLogic:
                    rtnValue = new InputTensuItiranLogic();
                    break;
                case BLCLSID.InputTensuTangenLogic:
                    rtnValue = new InputTensuTangenLogic();
                    break;
                // Six Output IDs follow. Each maps to exactly one class of the same name, and none
                // shares a body with another case.
                case BLCLSID.OutputGakunenLogic:
                    rtnValue = new OutputGakunenLogic();
                    break;
                case BLCLSID.OutputHannoSPLogic:
                    rtnValue = new OutputHannoSPLogic();
                    break;
                case BLCLSID.OutputKantenLogic:
                    rtnValue = new OutputKantenLogic();
                    break;
                case BLCLSID.OutputSeisekiItiranLogic:
                    rtnValue = new OutputSeisekiItiranLogic();
                    break;
                case BLCLSID.OutputTangenLogic:
                    rtnValue = new OutputTangenLogic();
                    break;
                case BLCLSID.OutputYourokuItiranLogic:
                    rtnValue = new OutputYourokuItiranLogic();
                    break;
                // InputYourokuItiranLogic sits between the Output and Hyoka cases instead of with
                // the other Input IDs. Its position changes nothing about which class it returns.
                case BLCLSID.InputYourokuItiranLogic:
                    rtnValue = new InputYourokuItiranLogic();
                    break;
                // The Hyoka IDs are grouped by the part of the name between Hyoka and the suffix.
                // CustomType and Syukketu have only Itiran and Jido cases, while Doutoku,
                // GaikokugoKatudo, Gakusyu, Kodo, SogoGakusyuJikan, SogoSyoken and TokubetuKatudo
                // also have YourokuItiran and Youroku cases. Each variant is its own ID and class,
                // so a new variant needs its own case.
                case BLCLSID.HyokaCustomTypeItiranLogic:
                    rtnValue = new HyokaCustomTypeItiranLogic();
                    break;
                case BLCLSID.HyokaCustomTypeJidoLogic:
                    rtnValue = new HyokaCustomTypeJidoLogic();
                    break;
                case BLCLSID.HyokaDoutokuItiranLogic:
                    rtnValue = new HyokaDoutokuItiranLogic();
                    break;
                case BLCLSID.HyokaDoutokuJidoLogic:
                    rtnValue = new HyokaDoutokuJidoLogic();
                    break;
                case BLCLSID.HyokaDoutokuYourokuItiranLogic:
                    rtnValue = new HyokaDoutokuYourokuItiranLogic();
                    break;
                case BLCLSID.HyokaDoutokuYourokuLogic:
                    rtnValue = new HyokaDoutokuYourokuLogic();
                    break;
                case BLCLSID.HyokaGaikokugoKatudoItiranLogic:
                    rtnValue = new HyokaGaikokugoKatudoItiranLogic();
                    break;
                case BLCLSID.HyokaGaikokugoKatudoJidoLogic:
                    rtnValue = new HyokaGaikokugoKatudoJidoLogic();
                    break;
                case BLCLSID.HyokaGaikokugoKatudoYourokuItiranLogic:
                    rtnValue = new HyokaGaikokugoKatudoYourokuItiranLogic();
                    break;
                case BLCLSID.HyokaGaikokugoKatudoYourokuLogic:
                    rtnValue = new HyokaGaikokugoKatudoYourokuLogic();
                    break;
                // HyokaBaseLogic can be requested on its own, as can BaseLogic, ReportBaseLogic
                // and ExcelBaseLogic. Each of these IDs returns an instance of exactly that class.
                case BLCLSID.HyokaBaseLogic:
                    rtnValue = new HyokaBaseLogic();
                    break;
                case BLCLSID.HyokaGakusyuItiranLogic:
                    rtnValue = new HyokaGakusyuItiranLogic();
                    break;
                case BLCLSID.HyokaGakusyuJidoLogic:
                    rtnValue = new HyokaGakusyuJidoLogic();
                    break;
                case BLCLSID.HyokaGakusyuYourokuItiranLogic:
                    rtnValue = new HyokaGakusyuYourokuItiranLogic();
                    break;
                case BLCLSID.HyokaGakusyuYourokuLogic:
                    rtnValue = new HyokaGakusyuYourokuLogic();
                    break;
                case BLCLSID.HyokaKodoItiranLogic:
                    rtnValue = new HyokaKodoItiranLogic();
                    break;
                case BLCLSID.HyokaKodoJidoLogic:
                    rtnValue = new HyokaKodoJidoLogic();
                    break;
                case BLCLSID.HyokaKodoYourokuItiranLogic:
                    rtnValue = new HyokaKodoYourokuItiranLogic();
                    break;
                case BLCLSID.HyokaKodoYourokuLogic:
                    rtnValue = new HyokaKodoYourokuLogic();
                    break;
                case BLCLSID.HyokaSogoGakusyuJikanItiranLogic:
                    rtnValue = new HyokaSogoGakusyuJikanItiranLogic();
                    break;
                case BLCLSID.HyokaSogoGakusyuJikanJidoLogic:
                    rtnValue = new HyokaSogoGakusyuJikanJidoLogic();
                    break;
                case BLCLSID.HyokaSogoGakusyuJikanYourokuItiranLogic:
                    rtnValue = new HyokaSogoGakusyuJikanYourokuItiranLogic();
                    break;
                case BLCLSID.HyokaSogoGakusyuJikanYourokuLogic:
                    rtnValue = new HyokaSogoGakusyuJikanYourokuLogic();
                    break;
                case BLCLSID.HyokaSogoSyokenItiranLogic:
                    rtnValue = new HyokaSogoSyokenItiranLogic();
                    break;
                case BLCLSID.HyokaSogoSyokenJidoLogic:
                    rtnValue = new HyokaSogoSyokenJidoLogic();
                    break;
                case BLCLSID.HyokaSogoSyokenYourokuItiranLogic:
                    rtnValue = new HyokaSogoSyokenYourokuItiranLogic();
                    break;
                case BLCLSID.HyokaSogoSyokenYourokuLogic:
                    rtnValue = new HyokaSogoSyokenYourokuLogic();
                    break;
                case BLCLSID.HyokaSyukketuItiranLogic:
                    rtnValue = new HyokaSyukketuItiranLogic();
                    break;
                case BLCLSID.HyokaSyukketuJidoLogic:
                    rtnValue = new HyokaSyukketuJidoLogic();
                    break;
                case BLCLSID.HyokaTokubetuKatudoItiranLogic:
                    rtnValue = new HyokaTokubetuKatudoItiranLogic();
                    break;
                case BLCLSID.HyokaTokubetuKatudoJidoLogic:
                    rtnValue = new HyokaTokubetuKatudoJidoLogic();
                    break;
                case BLCLSID.HyokaTokubetuKatudoYourokuItiranLogic:
                    rtnValue = new HyokaTokubetuKatudoYourokuItiranLogic();
                    break;
                case BLCLSID.HyokaTokubetuKatudoYourokuLogic:
                    rtnValue = new HyokaTokubetuKatudoYourokuLogic();
                    break;
                case BLCLSID.ExcelBaseLogic:
                    rtnValue = new ExcelBaseLogic();
                    break;
                // The Tuuti IDs map one-to-one to classes of the same name. TuutiBunreiLogic is
                // not among them because it is handled by the shared case that builds
                // CommonTuutiBunreiLogic.
                case BLCLSID.TuutiGakusyuJyokyoGridLogic:
                    rtnValue = new TuutiGakusyuJyokyoGridLogic();
                    break;
                case BLCLSID.TuutiGakusyuJyokyoItiranLogic:
                    rtnValue = new TuutiGakusyuJyokyoItiranLogic();
                    break;
                case BLCLSID.TuutiHojoboLogic:
                    rtnValue = new TuutiHojoboLogic();
                    break;
                case BLCLSID.TuutiSetteiLogic:
                    rtnValue = new TuutiSetteiLogic();
                    break;
                case BLCLSID.TuutiShokenbunItiranLogic:
                    rtnValue = new TuutiShokenbunItiranLogic();
                    break;
                case BLCLSID.TuutiSidoLogic:
                    rtnValue = new TuutiSidoLogic();
                    break;
                case BLCLSID.TuutiSyoshikiLogic:
                    rtnValue = new TuutiSyoshikiLogic();
                    break;
                // The Frm IDs close the list. Like every other case they allocate a new instance,
                // so a caller that needs the same object across calls must keep the returned
                // reference itself.
                case BLCLSID.FrmInsertCustomBunreiLogic:
                    rtnValue = new FrmInsertCustomBunreiLogic();
                    break;
                case BLCLSID.FrmSetteiInputSignLogic:
                    rtnValue = new FrmSetteiInputSignLogic();
                    break;
                case BLCLSID.FrmYourokuIkkatsuReplaceTextLogic:
                    rtnValue = new FrmYourokuIkkatsuReplaceTextLogic();
                    break;
                // Any BLCLSID member without a case above lands here, as does any integer cast to
                // BLCLSID that names no member. No exception is thrown and rtnValue stays null. A
                // member added to the enum without a matching case therefore compiles cleanly and
                // shows up only as a null result at run time.
                default:
                    // 何もしない
                    break;
            }

            // The result is typed as IBLLogic, so callers that need class-specific members must
            // cast it. They should check for null first: a cast of null to a reference type
            // succeeds, so the failure would only appear at the first member access.
            return rtnValue;
        }

        #endregion
    }

    #endregion
}
