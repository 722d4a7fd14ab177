/*
 * Base control whose constructor builds a rounded white body panel above a bottom strip.
 */
using quateto.Common.Controls;

namespace quateto.Wizard.Controls
{
    public partial class FrmEntryBase : CtrlBase
    {
        public FrmEntryBase()
        {
            InitializeComponent();
        }
    }
}
