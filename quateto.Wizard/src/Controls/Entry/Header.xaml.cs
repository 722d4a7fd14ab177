/*
 * WPF user control whose constructor only loads its XAML-defined content; FrmEntry hosts it in an
 * ElementHost as the form header.
 */
using System.Windows;
using System.Windows.Controls;
using quateto.Common.Controls.Main;
using quateto.Common.Controls;
using quateto.Wizard.Forms;

namespace quateto.Wizard.Controls.Entry
{
    /// <summary>
    /// Header.xaml の相互作用ロジック
    /// </summary>
    public partial class Header : UserControl
    {
        public Header()
        {
            InitializeComponent();
        }
    }
}
