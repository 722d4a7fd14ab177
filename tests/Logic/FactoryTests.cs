/*
 * Checks, for each logic id a screen requests, that the business-logic factory returns an object
 * and that this object can be cast to every interface or class listed beside the id. Type names in
 * the table are matched by simple name against the public types of two assemblies: the one
 * declaring IBLLogic and the one holding the factory. Cast mismatches and null objects are
 * gathered into one list, so a single run reports every broken id at once. An unknown id name or
 * an unresolvable type name throws instead and stops the test at that row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using quateto.Common.Logics;
using Xunit;
using zaltaZo.Common.Logics;
using zaltaZo.Data.Enums;

namespace quateto.Tests.Logic
{
    /// <summary>
    /// The join every screen's logic wrapper makes: BLLogicLoader → Assembly.Load("jalleNo") →
    /// BLLogicLib's factory, asked for the id the screens request, gives an object the wrapper can
    /// cast to each type it casts to.
    /// </summary>
    public class FactoryTests
    {
        /// <summary>
        /// Ids the screens request (their wrapper's name; SienBookPrintLogic through the
        /// SienKobetsuPrintLogic wrapper) and the types the wrapper, or its wrapper base, casts to.
        /// </summary>
        private static readonly string[][] Requests =
        {
            new[] { "BackupLogic", "IBackupLogic" },
            new[] { "BaseLogic", "IBaseLogic" },
            new[] { "BunsekiAttitudeAndResultLogic", "IBaseLogic", "IBunsekiAttitudeAndResultLogic" },
            new[] { "BunsekiSindanKantenLogic", "IBaseLogic", "IBunsekiSindanKantenLogic" },
            new[] { "BunsekiSindanOutputLogic", "IBunsekiSindanOutputLogic" },
            new[] { "BunsekiSindanTangenLogic", "IBaseLogic", "IBunsekiSindanTangenLogic" },
            new[] { "CommonTuutiBunreiLogic", "ICommonTuutiBunreiLogic" },
            new[] { "TuutiBunreiLogic", "ICommonTuutiBunreiLogic", "ITuutiBunreiLogic" },
            new[] { "ExcelBaseLogic", "IExcelBaseLogic" },
            new[] { "FrmInsertCustomBunreiLogic", "IFrmInsertCustomBunreiLogic" },
            new[] { "FrmSetteiInputSignLogic", "IFrmSetteiInputSignLogic" },
            new[] { "FrmYourokuIkkatsuReplaceTextLogic", "IFrmYourokuIkkatsuReplaceTextLogic" },
            new[] { "HyokaBaseLogic", "IHyokaBaseLogic" },
            new[] { "HyokaCustomTypeItiranLogic", "IHyokaCustomTypeItiranLogic" },
            new[] { "HyokaCustomTypeJidoLogic", "IHyokaCustomTypeItiranLogic", "IHyokaCustomTypeJidoLogic" },
            new[] { "HyokaDoutokuItiranLogic", "IHyokaDoutokuItiranLogic" },
            new[] { "HyokaDoutokuJidoLogic", "IHyokaDoutokuItiranLogic", "IHyokaDoutokuJidoLogic" },
            new[] { "HyokaDoutokuYourokuItiranLogic", "IHyokaDoutokuItiranLogic", "IHyokaDoutokuYourokuItiranLogic" },
            new[] { "HyokaDoutokuYourokuLogic", "IHyokaDoutokuItiranLogic", "IHyokaDoutokuYourokuLogic" },
            new[] { "HyokaGaikokugoKatudoItiranLogic", "IHyokaGaikokugoKatudoItiranLogic" },
            new[] { "HyokaGaikokugoKatudoJidoLogic", "IHyokaGaikokugoKatudoItiranLogic", "IHyokaGaikokugoKatudoJidoLogic" },
            new[] { "HyokaGaikokugoKatudoYourokuItiranLogic", "IHyokaGaikokugoKatudoItiranLogic", "IHyokaGaikokugoKatudoYourokuItiranLogic" },
            new[] { "HyokaGaikokugoKatudoYourokuLogic", "IHyokaGaikokugoKatudoItiranLogic", "IHyokaGaikokugoKatudoYourokuLogic" },
            new[] { "HyokaGakusyuItiranLogic", "IHyokaGakusyuItiranLogic" },
            new[] { "HyokaGakusyuJidoLogic", "IHyokaGakusyuItiranLogic", "IHyokaGakusyuJidoLogic" },
            new[] { "HyokaGakusyuYourokuItiranLogic", "IHyokaGakusyuItiranLogic", "IHyokaGakusyuYourokuItiranLogic" },
            new[] { "HyokaGakusyuYourokuLogic", "IHyokaGakusyuItiranLogic", "IHyokaGakusyuYourokuLogic" },
            new[] { "HyokaKodoItiranLogic", "IHyokaKodoItiranLogic" },
            new[] { "HyokaKodoJidoLogic", "IHyokaKodoItiranLogic", "IHyokaKodoJidoLogic" },
            new[] { "HyokaKodoYourokuItiranLogic", "IHyokaKodoItiranLogic", "IHyokaKodoYourokuItiranLogic" },
            new[] { "HyokaKodoYourokuLogic", "IHyokaKodoItiranLogic", "IHyokaKodoYourokuLogic" },
            new[] { "HyokaSogoGakusyuJikanItiranLogic", "IHyokaSogoGakusyuJikanItiranLogic" },
            new[] { "HyokaSogoGakusyuJikanJidoLogic", "IHyokaSogoGakusyuJikanItiranLogic", "IHyokaSogoGakusyuJikanJidoLogic" },
            new[] { "HyokaSogoGakusyuJikanYourokuItiranLogic", "IBaseLogic", "IHyokaSogoGakusyuJikanItiranLogic", "IHyokaSogoGakusyuJikanYourokuItiranLogic" },
            new[] { "HyokaSogoGakusyuJikanYourokuLogic", "IBaseLogic", "IHyokaSogoGakusyuJikanItiranLogic", "IHyokaSogoGakusyuJikanYourokuLogic" },
            new[] { "HyokaSogoSyokenItiranLogic", "IBaseLogic", "IHyokaSogoSyokenItiranLogic" },
            new[] { "HyokaSogoSyokenJidoLogic", "IBaseLogic", "IHyokaSogoSyokenItiranLogic", "IHyokaSogoSyokenJidoLogic" },
            new[] { "HyokaSogoSyokenYourokuItiranLogic", "IHyokaSogoSyokenItiranLogic", "IHyokaSogoSyokenYourokuItiranLogic" },
            new[] { "HyokaSogoSyokenYourokuLogic", "IHyokaSogoSyokenItiranLogic", "IHyokaSogoSyokenYourokuLogic" },
            new[] { "HyokaSyukketuItiranLogic", "IHyokaSyukketuItiranLogic" },
            new[] { "HyokaSyukketuJidoLogic", "IHyokaSyukketuJidoLogic" },
            new[] { "HyokaTokubetuKatudoItiranLogic", "IHyokaTokubetuKatudoItiranLogic" },
            new[] { "HyokaTokubetuKatudoJidoLogic", "IHyokaTokubetuKatudoItiranLogic", "IHyokaTokubetuKatudoJidoLogic" },
            new[] { "HyokaTokubetuKatudoYourokuItiranLogic", "IHyokaTokubetuKatudoItiranLogic", "IHyokaTokubetuKatudoYourokuItiranLogic" },
            new[] { "HyokaTokubetuKatudoYourokuLogic", "IHyokaTokubetuKatudoItiranLogic", "IHyokaTokubetuKatudoYourokuLogic" },
            new[] { "InputKanitaiLogic", "IInputKanitaiLogic" },
            new[] { "InputMarubatuItiranLogic", "IInputMarubatuItiranLogic" },
            new[] { "InputMarubatuJidoLogic", "IInputMarubatuJidoLogic" },
            new[] { "InputTensuItiranLogic", "IInputTensuItiranLogic" },
            new[] { "InputTensuTangenLogic", "IInputTensuTangenLogic" },
            new[] { "InputYourokuItiranLogic", "IInputYourokuItiranLogic" },
            new[] { "LeftNaviLogic", "ILeftNaviLogic" },
            new[] { "MainLogic", "IMainLogic" },
            new[] { "OutputGakunenLogic", "IOutputGakunenLogic" },
            new[] { "OutputHannoSPLogic", "IOutputHannoSPLogic" },
            new[] { "OutputKantenLogic", "IOutputKantenLogic" },
            new[] { "OutputSeisekiItiranLogic", "IOutputSeisekiItiranLogic" },
            new[] { "OutputTangenLogic", "IOutputTangenLogic" },
            new[] { "OutputYourokuItiranLogic", "IOutputYourokuItiranLogic" },
            new[] { "ReportBaseLogic", "IReportBaseLogic" },
            new[] { "SetteiAddPrevTangenLogic", "ISetteiAddPrevTangenLogic" },
            new[] { "SetteiAutoHyoteiLogic", "ISetteiAutoHyoteiLogic" },
            new[] { "SetteiAutoYourokuHyokaLogic", "SetteiAutoYourokuHyokaLogic" },
            new[] { "SetteiClassLogic", "ISetteiClassLogic" },
            new[] { "SetteiCustomBunreiLogic", "ISetteiCustomBunreiLogic" },
            new[] { "SetteiCustomTypeLogic", "ISetteiCustomTypeLogic" },
            new[] { "SetteiDataLockLogic", "ISetteiDataLockLogic" },
            new[] { "SetteiGaikokugoKatudoTypeLogic", "ISetteiCustomTypeLogic", "ISetteiGaikokugoKatudoTypeLogic" },
            new[] { "SetteiGakkoLogic", "ISetteiGakkoLogic" },
            new[] { "SetteiGakusyuKantenLogic", "ISetteiCustomTypeLogic", "ISetteiGakusyuKantenLogic" },
            new[] { "SetteiHyokaTangenLogic", "ISetteiHyokaTangenLogic" },
            new[] { "SetteiHyokakijyunLogic", "ISetteiHyokakijyunLogic" },
            new[] { "SetteiJidoLogic", "ISetteiJidoLogic" },
            new[] { "SetteiJyunkyoHakkoLogic", "ISetteiJyunkyoHakkoLogic" },
            new[] { "SetteiKanitaiHyokaLogic", "ISetteiKanitaiHyokaLogic" },
            new[] { "SetteiKodoTypeLogic", "ISetteiCustomTypeLogic", "ISetteiKodoTypeLogic" },
            new[] { "SetteiOmomiLogic", "ISetteiOmomiLogic" },
            new[] { "SetteiSogoGakusyuJikanTypeLogic", "ISetteiCustomTypeLogic", "ISetteiSogoGakusyuJikanTypeLogic" },
            new[] { "SetteiSyosetumonLogic", "ISetteiSyosetumonLogic" },
            new[] { "SetteiSyussekiboLogic", "IBaseLogic", "ISetteiSyussekiboLogic" },
            new[] { "SetteiTeacherLogic", "IBaseLogic", "ISetteiTeacherLogic" },
            new[] { "SetteiTestLogic", "IBaseLogic", "ISetteiTestLogic" },
            new[] { "SetteiTokubetuKatudoTypeLogic", "IBaseLogic", "ISetteiCustomTypeLogic", "ISetteiTokubetuKatudoTypeLogic" },
            new[] { "SienKobetsuPrintLogic", "ISienKobetsuPrintLogic" },
            new[] { "SienBookPrintLogic", "ISienKobetsuPrintLogic" },
            new[] { "SienNameSealLogic", "ISienNameSealLogic" },
            new[] { "SienSyoujouLogic", "ISienSyoujouLogic" },
            new[] { "TopHomeLogic", "ITopHomeLogic" },
            new[] { "TuutiGakusyuJyokyoGridLogic", "ITuutiGakusyuJyokyoGridLogic" },
            new[] { "TuutiGakusyuJyokyoItiranLogic", "ITuutiGakusyuJyokyoItiranLogic" },
            new[] { "TuutiHojoboLogic", "ITuutiSidoLogic", "ITuutiHojoboLogic" },
            new[] { "TuutiSetteiLogic", "ITuutiSetteiLogic" },
            new[] { "TuutiShokenbunItiranLogic", "ITuutiShokenbunItiranLogic" },
            new[] { "TuutiSidoLogic", "ITuutiSidoLogic" },
            new[] { "TuutiSyoshikiLogic", "ITuutiSyoshikiLogic" },
        };

        [Fact]
        public void EveryRequestedIdGivesTheTypesItsWrapperCastsTo()
        {
            // The factory comes from the same loader the screens' wrappers go through, so a change
            // in how the loader finds or builds the factory shows up here before any cast is
            // checked.
            IBlClassFactory factory = BLLogicLoader.GetBLFactory();
            // This pool is where names from the table are looked up. Taking the factory's own
            // assembly as well lets a row name a concrete class rather than an interface, as the
            // SetteiAutoYourokuHyokaLogic row does by listing its own class name.
            var types = typeof(IBLLogic).Assembly.GetTypes()
                .Concat(factory.GetType().Assembly.GetTypes())
                .Where(t => t.IsPublic)
                .ToList();
            // Failures are collected as readable text rather than asserted one by one, so a run
            // lists every failing id and cast instead of only the first.
            var failures = new List<string>();
            // Each row is one request: the id first, then one or more type names that the object
            // must satisfy.
            foreach (string[] request in Requests)
            {
                // The first entry must be the exact name of a BLCLSID member. Enum.Parse with no
                // ignore-case flag is case-sensitive and throws on an unknown name, which fails
                // the whole test here rather than adding an entry to failures.
                var id = (BLCLSID)Enum.Parse(typeof(BLCLSID), request[0]);
                // The object is typed only as IBLLogic at this point; the table's type names say
                // what else it must be.
                IBLLogic logic = factory.CreateObject(id);
                // A null result means the factory made nothing for this id.
                if (logic == null)
                {
                    failures.Add(request[0] + ": no object");
                    // Skipping the cast checks matters because the failure message below calls
                    // GetType on the object, which would throw on null.
                    continue;
                }
                // Skip(1) drops the id so that only type names remain.
                foreach (string typeName in request.Skip(1))
                {
                    // The filter accepts any public interface from either assembly, but classes
                    // only from the factory's assembly. Single needs exactly one match. For
                    // example, "IBaseLogic" must match one public interface; if there are none, or
                    // two of that name, Single throws and the test ends without reaching
                    // Assert.Empty.
                    Type type = types.Single(t => t.Name == typeName && (t.IsInterface || t.Assembly == factory.GetType().Assembly));
                    // IsInstanceOfType is true when the object's class is the type, derives from
                    // it or implements it, directly or through a base class. These are the cases
                    // in which the wrapper's cast would succeed. For example, the TuutiBunreiLogic
                    // row passes only if the returned class implements both
                    // ICommonTuutiBunreiLogic and ITuutiBunreiLogic by either route.
                    if (!type.IsInstanceOfType(logic))
                    {
                        // The entry names the requested id, the concrete class the factory
                        // actually returned and the type it fails to satisfy. This separates a
                        // factory that maps the id to the wrong class from a right class that
                        // lacks an interface.
                        failures.Add(request[0] + ": " + logic.GetType().Name + " is not " + typeName);
                    }
                }
            }
            // The assertion runs only after all rows have been tried. When it fails, xUnit's
            // message shows the collected entries, so each broken id and cast is visible in one
            // report.
            Assert.Empty(failures);
        }
    }
}
