/*
 * Shows lock and unlock radio-button pairs for each GAKKI_CD code, loads them from DataLockData
 * records, writes the lock states out as a comma-separated string and tracks whether the user
 * changed anything. The constructor and SetData raise _suspend while buttons are set from code, so
 * the Checked handler only counts later changes as edits. Callers read IsEdit and clear it with
 * ResetEditMode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using zaltaZo.Data.Entities;
using zaltaZo.Common.Utils;

namespace quateto.Settei.Controls.Main.Sub
{
	/// <summary>
	/// SetteiDataLockElem.xaml の相互作用ロジック
	/// </summary>
	public partial class SetteiDataLockElem : UserControl
	{
		/// <summary>
		/// Starts true so Checked events raised while InitializeComponent applies the XAML state
		/// are not counted as edits.
		/// </summary>
		private bool _suspend = true;
		private bool _IsEdit = false;

		public SetteiDataLockElem()
		{
			this.InitializeComponent();
			//---- ユーザーコントロール初期化完了 ------------------
			this._suspend = false;
		}

		/// <summary>
		/// gakkiType 2 shows gridGakkiType_2 and collapses gridGakkiType_3; any other value does
		/// the reverse.
		/// </summary>
		public void SetDisplyGrid(int gakkiType)
		{
			if (gakkiType == 2)
			{
				gridGakkiType_3.Visibility = Visibility.Collapsed;
				gridGakkiType_2.Visibility = Visibility.Visible;
			}
			else
			{
				gridGakkiType_3.Visibility = Visibility.Visible;
				gridGakkiType_2.Visibility = Visibility.Collapsed;
			}
		}


		/// <summary>
		/// Records whose GAKKI_CD is not 1–5 or 9 are ignored, and a repeated code keeps the last
		/// record's state.
		/// </summary>
		public void SetData(List<DataLockData> dataLock)
		{
			this._suspend = true;
			var lst = dataLock.ToList();
			foreach (DataLockData b in lst)
			{
				switch (b.GAKKI_CD)
				{
					case 1:
						if (b.IS_LOCK)
						{
							rbtnDataLock_1.IsChecked = true;
						}
						else
						{
							rbtnDataUnLock_1.IsChecked = true;
						}
						break;
					case 2:
						if (b.IS_LOCK)
						{
							rbtnDataLock_2.IsChecked = true;
						}
						else
						{
							rbtnDataUnLock_2.IsChecked = true;
						}
						break;
					case 3:
						if (b.IS_LOCK)
						{
							rbtnDataLock_3.IsChecked = true;
						}
						else
						{
							rbtnDataUnLock_3.IsChecked = true;
						}
						break;
					case 4:
						if (b.IS_LOCK)
						{
							rbtnDataLock_4.IsChecked = true;
						}
						else
						{
							rbtnDataUnLock_4.IsChecked = true;
						}
						break;
					case 5:
						if (b.IS_LOCK)
						{
							rbtnDataLock_5.IsChecked = true;
						}
						else
						{
							rbtnDataUnLock_5.IsChecked = true;
						}
						break;
					case 9:
						if (b.IS_LOCK)
						{
							rbtnDataLock_9.IsChecked = true;
						}
						else
						{
							rbtnDataUnLock_9.IsChecked = true;
						}
						break;
				}
			}
			this._suspend = false;
		}

		public string GetStatusDataLock(int gakkiType)
		{
			// The six slots stand for codes 1, 2, 3, 4, 5 and 9 in that order, and slots not read
			// for the given gakkiType stay "0". For example, gakkiType 2 with only 4 and 9 locked
			// gives "0,0,0,1,0,1".
			string[] data = new string[] { "0", "0", "0", "0", "0", "0" };

			try
			{
				if (gakkiType == 2)
				{
					// IsChecked is nullable, so comparing it with true treats null as unlocked.
					data[3] = this.rbtnDataLock_4.IsChecked == true ? "1" : "0";
					data[4] = this.rbtnDataLock_5.IsChecked == true ? "1" : "0";
					data[5] = this.rbtnDataLock_9.IsChecked == true ? "1" : "0";
				}
				else
				{
					data[0] = this.rbtnDataLock_1.IsChecked == true ? "1" : "0";
					data[1] = this.rbtnDataLock_2.IsChecked == true ? "1" : "0";
					data[2] = this.rbtnDataLock_3.IsChecked == true ? "1" : "0";
					data[5] = this.rbtnDataLock_9.IsChecked == true ? "1" : "0";
				}
			}
			catch (Exception ex)
			{
				LoggerWrap.Error(ex.Message, ex.StackTrace);
				throw new ApplicationException("教科書会社選択リストの初期化に失敗しました。", ex);
			}
			return String.Join(",", data);
		}

		protected virtual void btnInputType_Checked(object sender, RoutedEventArgs e)
		{
			if (!this._suspend)
			{
				this._IsEdit = true;
			}
		}

		public bool IsEdit()
		{
			return _IsEdit;
		}

		public void ResetEditMode()
		{
			this._IsEdit = false;
		}
	}
}
