using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using quateto.Common.Forms;
using Xunit;

namespace quateto.Tests.Common
{
    /// <summary>
    /// The bulk replace for the pupils' records: the dialog the record screens open raises one
    /// replace request per listed pair, and the screen's handler replaces in every pupil's text.
    /// </summary>
    public class ReplaceDialogTests
    {
        [Fact]
        public void BulkReplace_ReplacesEachListedPairAcrossThePupils_AndCountsNothingForAPairThatMatchesNothing()
        {
            // The list the dialog reads beside the start-up folder's parent, as the build ships it.
            string list = Path.Combine(Path.GetDirectoryName(Application.StartupPath), "settings", "replaceText", "yourokuReplaceText.xml");
            string shipped = File.ReadAllText(list);
            try
            {
                XDocument doc = XDocument.Load(list);
                var slots = new List<XElement>(doc.Root.Elements("data"));
                slots[0].SetAttributeValue("baseText", "がんばった");
                slots[0].SetAttributeValue("replaceText", "努力した");
                slots[1].SetAttributeValue("baseText", "えらい");
                slots[1].SetAttributeValue("replaceText", "立派だ");
                doc.Save(list);

                // The pupils' records on the screen; the handler stands for a record screen's OnAllReplaceTextSetRequest.
                var records = new List<string> { "毎日がんばった。", "係をがんばった。えらい。", "よく本を読んだ。" };
                int reported = -1;
                // As the program's start does before its first form.
                zaltaZo.Config.AppConfig.Initialize();
                using (var dialog = new FrmYourokuIkkatsuReplaceText())
                {
                    Assert.True(dialog.IsFileExist);
                    dialog.AllReplaceSetRequest += (string before, string after, ref int count) =>
                    {
                        for (int i = 0; i < records.Count; i++)
                        {
                            if (records[i].Contains(before))
                            {
                                records[i] = records[i].Replace(before, after);
                                count++;
                            }
                        }
                    };
                    dialog.ShowAllReplaceResult += count => reported = count;
                    Click(dialog);
                    Assert.Equal(new[] { "毎日努力した。", "係を努力した。立派だ。", "よく本を読んだ。" }, records);
                    Assert.Equal(3, reported);

                    // The same pairs again match nothing now.
                    Click(dialog);
                    Assert.Equal(0, reported);
                }
            }
            finally
            {
                File.WriteAllText(list, shipped);
            }
        }

        private static void Click(FrmYourokuIkkatsuReplaceText dialog)
        {
            typeof(FrmYourokuIkkatsuReplaceText).GetMethod("btnReplaseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(dialog, new object[] { dialog, EventArgs.Empty });
        }
    }
}
