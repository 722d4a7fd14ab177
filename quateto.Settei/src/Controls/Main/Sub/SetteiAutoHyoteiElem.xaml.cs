/*
 * WPF user control that shows a colored heading and two radio-button settings, and raises an event
 * with the new value when the user changes either setting. SetDataOfAutoHyotei and
 * SetDataOfIsDispHyotei set the buttons while _suspend is true, so the Checked handlers skip
 * notifying subscribers for changes made from code.
 */
using quateto.Common.Misc;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace quateto.Settei.Controls.Main.Sub
{
    public partial class SetteiAutoHyoteiElem : UserControl
    {
        public event AutoCalcHyoteiEventHandler GakusyuAutoCalcHyoteiEventHandler;
        public event BoolTrueOrFalseEventHandler BoolDispHyoteiEventHandler;
        /// <summary>
        /// True while code is changing the buttons, so the Checked handlers do not report those
        /// changes as user choices.
        /// </summary>
        private bool _suspend;
        public SetteiAutoHyoteiElem()
        {
            // InitializeComponent can apply XAML defaults that fire Checked, and the flag keeps
            // those from reaching subscribers.
            _suspend = true;
            InitializeComponent();
            _suspend = false;
        }
        private bool _IsEdit = false;
        public bool GetStatus()
        {
            // A null IsChecked counts as false.
            return rbtnAutoHyotei_1.IsChecked == true ? true : false;
        }
        public void SetDataOfAutoHyotei(bool isAuto)
        {
            _suspend = true;
            rbtnAutoHyotei_1.IsChecked = isAuto;
            _suspend = false;
        }
        public void SetDataOfIsDispHyotei(bool isDisp)
        {
            _suspend = true;
            rbtnIsDispHyotei_1.IsChecked = isDisp;
            _suspend = false;
        }

        public void SetBrColorMidashi(Color color)
        {
            brMidashi.Background = new SolidColorBrush(color);
        }
        public void SetTextMidashi(string text)
        {
            txtMidashi.Text = text;
        }
        protected virtual void btnInputType_Checked(object sender, RoutedEventArgs e)
        {
            // The value is read from rbtnAutoHyotei_1 rather than from sender, so any button wired
            // to this handler reports that button's state.
            bool isAuto = rbtnAutoHyotei_1.IsChecked == true ? true : false;
            if (GakusyuAutoCalcHyoteiEventHandler != null)
            {
                if (!_suspend) GakusyuAutoCalcHyoteiEventHandler(isAuto);
            }
        }
        protected virtual void btnIsDispHyotei_Checked(object sender, RoutedEventArgs e)
        {
            bool isDisp = rbtnIsDispHyotei_1.IsChecked == true ? true : false;
            if (BoolDispHyoteiEventHandler != null)
            {
                if (!_suspend) BoolDispHyoteiEventHandler(isDisp);
            }
        }
        public bool IsEdit()
        {
            return _IsEdit;
        }
        public void ResetEditMode()
        {
            _IsEdit = false;
        }
    }
}
