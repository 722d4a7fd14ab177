using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace quateto.Tests.Main
{
    /// <summary>
    /// The start's PreLoad (005), run as quateto.Win runs it: in a domain whose base is the
    /// start-up project's output folder (quateto.Win/bin/Release), as laid out by the build.
    /// </summary>
    public class PreLoadTests
    {
        /// <summary>The program's own assemblies in PreLoad's list, and the SQL CE stand-in it names.</summary>
        private static readonly string[] ProgramAssemblies =
        {
            "quateto.Home", "jalleNo", "quateto.ShukeiInput", "quateto.ShukeiOutput", "quateto.Bunseki",
            "quateto.Settei", "quateto.TsuchihyoInput", "quateto.TsuchihyoOutput", "quateto.Shien", "System.Data.SqlServerCe",
        };

        [Fact]
        public void PreLoad_LoadsTheScreenPartsAndLogicFromTheProgramFolder()
        {
            string folder = Path.GetFullPath(ProgramFolder());
            AppDomain domain = AppDomain.CreateDomain("quateto.Win", null, new AppDomainSetup { ApplicationBase = folder });
            // The probe comes from a copy of this assembly, so that Mono shares none of the
            // assemblies the tests have already loaded with the program's domain.
            string copy = Path.Combine(Path.GetTempPath(), "quateto-preload-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(copy);
            copy = Path.Combine(copy, Path.GetFileName(typeof(PreLoadProbe).Assembly.Location));
            File.Copy(typeof(PreLoadProbe).Assembly.Location, copy);
            try
            {
                var probe = (PreLoadProbe)domain.CreateInstanceFromAndUnwrap(copy, typeof(PreLoadProbe).FullName);
                string[] loaded = probe.RunPreLoad();
                foreach (string name in ProgramAssemblies)
                {
                    // Loaded by name into the program's domain, from the program folder.
                    Assert.Contains(name + "|" + Path.Combine(folder, name + ".dll"), loaded);
                }
            }
            finally
            {
                AppDomain.Unload(domain);
                Directory.Delete(Path.GetDirectoryName(copy), true);
            }
        }

        /// <summary>The start-up project's output folder, found from the tests' folder up to the checkout.</summary>
        private static string ProgramFolder()
        {
            string dir = Path.GetDirectoryName(typeof(PreLoadTests).Assembly.Location);
            while (dir != null && !File.Exists(Path.Combine(dir, "quateto.Win", "bin", "Release", "quateto.Win.exe")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            Assert.True(dir != null, "quateto.Win is not built");
            return Path.Combine(dir, "quateto.Win", "bin", "Release");
        }
    }

    /// <summary>Runs in the program's domain: calls PreLoad's assembly loading and lists what that domain holds.</summary>
    public class PreLoadProbe : MarshalByRefObject
    {
        public string[] RunPreLoad()
        {
            Type preLoad = Assembly.Load("quateto.Main").GetType("quateto.Main.PreLoad", true);
            preLoad.GetMethod("PreloadDependentAssembly", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { null });
            return AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).Select(a => a.GetName().Name + "|" + a.Location).ToArray();
        }
    }
}
