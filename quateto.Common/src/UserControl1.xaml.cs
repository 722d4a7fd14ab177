/*
 * WPF user control whose constructor only loads its XAML content through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace quateto.Common
{
    /// <summary>
    /// Interaction logic for UserControl1.xaml
    /// </summary>
    public partial class UserControl1 : System.Windows.Controls.UserControl
    {
        public UserControl1()
        {
            InitializeComponent();
        }
    }
}
