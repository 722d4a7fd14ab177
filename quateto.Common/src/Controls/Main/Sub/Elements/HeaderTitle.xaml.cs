/*
 * Shows a header with a title, an info text and a set of lock marks. There is one grid per code 1,
 * 2, 3, 4, 5 and 9, plus a shared gridIsDataLock grid, and the constructor hides all of them.
 * SetDataLockMarkByGakki (one code) or SetDataLockMarkByMix (a list filtered by gakkisei) then
 * makes the matching code grid visible, and gridIsDataLock too when at least one code matched.
 * These methods only ever turn marks visible; InitializeDataLock is the one call that hides them
 * again, so call it first when a header is reused for other data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using zaltaZo.Data.Entities;
using quateto.Common.Properties;

namespace quateto.Common.Controls.Main.Sub.Elements
{
    /// <summary>
    /// HeaderTitle.xaml の相互作用ロジック
    /// </summary>
    public partial class HeaderTitle : UserControl
    {
        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HeaderTitle()
        {
            // InitializeComponent creates the named XAML elements, so it has to run before
            // InitializeDataLock touches the grids.
            InitializeComponent();
            InitializeDataLock();
        }
        /// <summary>
        /// データロック表示の初期化
        /// </summary>
        public void InitializeDataLock()
        {
            // Hidden rather than Collapsed keeps each mark's layout space reserved, so the header
            // does not shift when marks appear later.
            gridIsDataLock.Visibility = System.Windows.Visibility.Hidden;
            gridGakkiType_1.Visibility = System.Windows.Visibility.Hidden;
            gridGakkiType_2.Visibility = System.Windows.Visibility.Hidden;
            gridGakkiType_3.Visibility = System.Windows.Visibility.Hidden;
            gridGakkiType_4.Visibility = System.Windows.Visibility.Hidden;
            gridGakkiType_5.Visibility = System.Windows.Visibility.Hidden;
            gridGakkiType_9.Visibility = System.Windows.Visibility.Hidden;
        }
        #endregion

        #region プロパティ（タイトル、説明文）
        /// <summary>
        /// タイトル設定
        /// </summary>
        public String SetTitle
        {
            // The getter reads the element's text back, so it also reflects text set on Title
            // directly.
            set { this.Title.Text = value; }
            get { return this.Title.Text; }
        }

        /// <summary>
        /// 説明テキスト設定
        /// </summary>
        public String SetInfomation
        {
            set { this.Info.Text = value; }
            get { return this.Info.Text; }
        }

        #endregion
        #region データロック設定＊＊＊＊*
        /// <summary>
        /// データロック設定
        /// 単一学期出力用
        /// </summary>
        public void SetDataLockMarkByGakki(int gakki)
        {
            // Stays false for any code outside 1-5 and 9; for example gakki 6 or 0 changes nothing
            // at all, not even gridIsDataLock.
            bool  lockStatus = false;
            //取得
            switch (gakki)
            { 
                case 1:
                    gridGakkiType_1.Visibility = System.Windows.Visibility.Visible;
                    lockStatus = true;
                    break;

                case 2:
                    gridGakkiType_2.Visibility = System.Windows.Visibility.Visible;
                    lockStatus = true;
                    break;

                case 3:
                    gridGakkiType_3.Visibility = System.Windows.Visibility.Visible;
                    lockStatus = true;
                    break;

                case 4:
                    gridGakkiType_4.Visibility = System.Windows.Visibility.Visible;
                    lockStatus = true;
                    break;

                case 5:
                    gridGakkiType_5.Visibility = System.Windows.Visibility.Visible;
                    lockStatus = true;
                    break;

                case 9:
                    gridGakkiType_9.Visibility = System.Windows.Visibility.Visible;
                    lockStatus = true;
                    break;

            }
            // There is no else branch: a call that matches nothing leaves marks from earlier calls
            // as they are.
            if (lockStatus)
            {
                gridIsDataLock.Visibility = System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// データロック設定
        /// 複合学期出力用
        /// </summary>
        public void SetDataLockMarkByMix(List<DataLockData> dataLockList, int gakkisei)
        {
            int[] gakkis;
            bool lockStatus = false;
            // Example: gakkisei 3 accepts codes 1, 2, 3 and 9; any other value, such as 2, accepts
            // 4, 5 and 9, so a locked entry with GAKKI_CD 1 would then show no mark.
            if (gakkisei == 3)
            {
                gakkis = new int[] { 1, 2, 3, 9 };
            }
            else
            {
                gakkis = new int[] { 4, 5, 9 };
            }

            // Only locked entries with an accepted code pass; a null list throws from Where, and
            // an empty list leaves every mark unchanged.
            var _gakkis = dataLockList.Where(q => gakkis.Contains(q.GAKKI_CD) && q.IS_LOCK == true).ToList();
            foreach (DataLockData _item in _gakkis.ToList())
            {
                // Duplicate entries for one code just set the same grid visible again.
                switch (_item.GAKKI_CD)
                { 
                    case 1:
                        gridGakkiType_1.Visibility = System.Windows.Visibility.Visible;
                        lockStatus = true;
                        break;
                    case 2:
                        gridGakkiType_2.Visibility = System.Windows.Visibility.Visible;
                        lockStatus = true;
                        break;

                    case 3:
                        gridGakkiType_3.Visibility = System.Windows.Visibility.Visible;
                        lockStatus = true;
                        break;

                    case 4:
                        gridGakkiType_4.Visibility = System.Windows.Visibility.Visible;
                        lockStatus = true;
                        break;

                    case 5:
                        gridGakkiType_5.Visibility = System.Windows.Visibility.Visible;
                        lockStatus = true;
                        break;

                    case 9:
                        this.gridGakkiType_9.Visibility = System.Windows.Visibility.Visible;
                        lockStatus = true;
                        break;

                }

            }
            // gridIsDataLock appears once any accepted locked entry was found; a single locked
            // code 9 entry is enough.
            if (lockStatus)
            {
                gridIsDataLock.Visibility = System.Windows.Visibility.Visible;
            }
        }
        #endregion
    }

}
