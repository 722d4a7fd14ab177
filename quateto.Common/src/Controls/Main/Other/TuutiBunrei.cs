/*
 * Lets the user pick a sample comment and hand it to whoever listens. InitializeLoadData loads
 * every entry and the list of item keys. SetupContent binds those keys to the combo box. Choosing
 * a key filters the entries into the list box. Picking an entry copies its text into the editor.
 * The paste button raises PasetTuutiBunreiSetRequest with the trimmed editor text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using quateto.Common.Misc;
using zaltaZo.Common.Utils;
using zaltaZo.Data.Entities;
using Infragistics.Win.Misc;
using BindingSource = System.Windows.Forms.BindingSource;
using ComboBox = System.Windows.Forms.ComboBox;
using quateto.Common.Logics;
using zaltaZo.Data.Enums;

namespace quateto.Common.Controls.Main.Other
{
    public partial class TuutiBunrei : SubTuutiBunreiBase
    {
        private CommonTuutiBunreiLogic TuutiBunreiLogic = new CommonTuutiBunreiLogic(BLCLSID.CommonTuutiBunreiLogic);
        /// <summary>
        /// All entries for the current settings, filtered by key each time the combo selection
        /// changes.
        /// </summary>
        List<TuutiBunreiData> _tuutiBunreiData = null;  //文例情報
        /// <summary>
        /// Item keys built from _tuutiBunreiData, used as the combo box's data source.
        /// </summary>
        List<TuutiBunreiData> _bunreiKeyLiet = null; //文例項目リスト
        
        [Browsable(true)]
        public event CloseQueryWindowEventHandler CloseWindow;

        /// <summary>
        /// Handlers are attached here only; the parameterless constructor neither calls
        /// InitializeComponent nor sets _CurrentSettingValues.
        /// </summary>
        public TuutiBunrei(CurrentSettingValues setting)
        {
            InitializeComponent();
            ubtnPast.Click += ubtnPast_Click;
            // Stored in the base-class field, read by both the data load and the use-type name
            // lookup.
            _CurrentSettingValues = setting;
            this.ucboBunreiKomoku.SelectionChanged += new System.EventHandler(this.ucboBunreiKomoku_SelectionChanged);
            this.lbxBunreiCommnet.SelectedIndexChanged += new System.EventHandler(this.lbxBunreiCommnet_SelectedIndexChanged);            
        }

        public TuutiBunrei()
        {
            
        }
        #region initialize
        /// <summary>
        /// コントロール表示前の初期化を行います。
        /// </summary>
        public override void InitializeControl()
        {
            try
            {
                // The designer also hides these buttons, so here they are only kept disabled.
                ubtnAdd.Enabled = false;
                ubtnEdit.Enabled = false;
                ubtnDelete.Enabled = false;
            }
            catch(Exception ex) 
            { 
                LoggerWrap.Error(ex.Message, ex.StackTrace); 
                ShowExceptionMessage(ex);
            }
        }

        /// <summary>
        /// 初期表示のデータ取得時に使用するメソッドです。
        /// データ取得時のパラメータ設定と取得処理を行います。
        /// </summary>
        protected override void InitializeLoadData()
        {
            try
            {
                // If either call throws, the lists keep their previous values, null on first load,
                // and the error is logged and shown.
                _tuutiBunreiData = TuutiBunreiLogic.GetTuutiBunreiData(_CurrentSettingValues);
                _bunreiKeyLiet = TuutiBunreiLogic.GetBunreiKeyList(_tuutiBunreiData);
            }
            catch (Exception ex) 
            { 
                LoggerWrap.Error(ex.Message, ex.StackTrace); 
                ShowExceptionMessage(ex);
            }
        }

        protected override void PreLoadData()
        {
        }

        protected override void SetupContent()
        {
            // These strings must match property names on TuutiBunreiData. The list box uses
            // BUNREI_COMMENT for both display and value, so its text is the comment itself.
            ucboBunreiKomoku.DisplayMember = "BUNREI_KOMOKU_NAME";
            ucboBunreiKomoku.ValueMember = "BUNREI_KOMOKU_KEY";
            lbxBunreiCommnet.DisplayMember = "BUNREI_COMMENT";
            lbxBunreiCommnet.ValueMember = "BUNREI_COMMENT";
            utxtBunreiUseType.Text = TuutiBunreiLogic.GetBunreiUseTypeName(_CurrentSettingValues);
            ucboBunreiKomoku.DataSource = new BindingSource(_bunreiKeyLiet, null);

            // Selecting the first key lets the SelectionChanged handler fill the list box; an
            // empty or null key list leaves it blank.
            if (_bunreiKeyLiet != null && _bunreiKeyLiet.Count > 0) { ucboBunreiKomoku.SelectedIndex = 0; }
        }

        protected override bool LoadContentData()
        {
            return true;
        }

        /// <summary>
        /// 通知分例登録貼りつけイベント
        /// </summary>
        [Browsable(true)]
        public event BunreiSetRequestEventHandler PasetTuutiBunreiSetRequest;

        private void ubtnPast_Click(object sender, EventArgs e)
        {
            try
            {
                // With no subscriber nothing happens, and an exception from a subscriber is only
                // logged as a warning.
                String bunrei = utxtBunreiComment.Text.Trim();

                if (PasetTuutiBunreiSetRequest != null)
                    PasetTuutiBunreiSetRequest(bunrei);
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        #endregion

        private void ucboBunreiKomoku_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // A null Value or a null _tuutiBunreiData throws here, and the exception is caught
                // and logged below.
                string selectKey = ((System.Object)ucboBunreiKomoku.Value).ToString();

                var targetList = _tuutiBunreiData.Where(q => q.BUNREI_KOMOKU_KEY == selectKey).ToList();
                // When no entry matches the key, the list box keeps the entries of the previous
                // key.
                if (targetList.Count > 0)
                {
                    lbxBunreiCommnet.DataSource = new BindingSource(targetList, null);
                    // Clearing the selection means no comment is copied into the editor until the
                    // user picks one.
                    lbxBunreiCommnet.SelectedIndex = -1;
                }

            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }

        private void lbxBunreiCommnet_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Copies the chosen comment into the editor, where the user can change it before
                // pasting.
                utxtBunreiComment.Text = lbxBunreiCommnet.Text;
            }
            catch (Exception ex)
            {
                LoggerWrap.Warning(ex.Message, ex.StackTrace);
            }
        }
    }
}
