/*
 * Shows today's date on the home blackboard by writing the given month, day and weekday strings
 * into three text elements.
 */
using System.Windows.Controls;


namespace quateto.Home.Controls.Main.Sub.Elements
{
	/// <summary>
	/// TopHomeBlackbord.xaml の相互作用ロジック
	/// </summary>
	public partial class TopHomeBlackbord : UserControl
	{
		#region コンストラクタ
		/// <summary>
		/// F/Wのコンストラクタ
		/// </summary>
		public TopHomeBlackbord()
		{
			InitializeComponent();
		}
		#endregion 

		#region 今日の日付の表示
		/// <summary>
		/// 今日の日付の表示
		/// </summary>
		public void SetTextDateOfTody(string month, string day, string week)
		{
			// The strings are shown as given, with no formatting or checking.
			Month.Text = month;
			Day.Text = day;
			Week.Text = week;
		}
		#endregion 
	}
}
