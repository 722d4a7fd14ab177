/*
 * Declares a plain class holding one settable string, KeyName, which starts as null.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;

namespace quateto.Settei.Controls.Main.Sub
{
    public class ClassKey
    {
        public string KeyName { get; set; }
    }
}
