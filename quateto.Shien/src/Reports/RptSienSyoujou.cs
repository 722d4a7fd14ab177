/*
 * Lays out a sheet of certificates in code for a section report. MakePreviewObject clears the
 * single detail section and fills it with a grid of cells sized from the type data, converting
 * millimetres to inches. Each cell gets a stretched design picture and text boxes bound to fields
 * suffixed with the cell's number. IsTategaki, overridden in subclasses, switches the body between
 * one box and seven vertical columns, and it also sets VerticalText on every box. AddText gives
 * each box the setting's font, colour and character spacing.
 */
using System.Drawing;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.SectionReportModel;
using zaltaZo.Data.Entities;

namespace quateto.Shien.Reports
{
    /// <summary>
    /// 賞状（タテ型・ヨコ書き）: one sheet a data row (SienSyoujouLogic.CreateJidoSyoujouData), rows × cols
    /// certificates on it, each with its design image, title, body, class, pupil and teacher
    /// names from the fields suffixed with the certificate's number (JIDO_NAME_1, ...).
    /// RptSienSyoujouYokoType1 and RptSienSyoujouYokogataType2 are the landscape types; the
    /// latter writes the body in columns.
    /// </summary>
    public class RptSienSyoujou : SectionReport
    {
        /// <summary>
        /// The report's only section; MakePreviewObject clears and refills its controls.
        /// </summary>
        protected Detail detail;

        public RptSienSyoujou()
        {
            // NewPage.After starts a new page after each detail, so every data row prints on a
            // sheet of its own; CanGrow false keeps the section at the height taken from the
            // setting.
            this.detail = new Detail { Name = "detail", NewPage = NewPage.After, CanGrow = false };
            this.Sections.Add(this.detail);
        }

        /// <summary>縦書きの本文 (SPLIT_TEXT_n_1..7 を行ごとに並べる)</summary>
        protected virtual bool IsTategaki
        {
            get { return false; }
        }

        /// <summary>
        /// 証書の配置を作成する。1枚に LABEL_SYOUJOU_DATA の行×列の賞状を置く。
        /// </summary>
        public void MakePreviewObject(SyoujouSettingValue syoujouSetting, CurrentSettingValues setting)
        {
            SyoujouTypeData type = syoujouSetting.LABEL_SYOUJOU_DATA;
            // Clearing first lets the layout be rebuilt for another setting without keeping
            // controls from an earlier call.
            this.detail.Controls.Clear();
            this.detail.Height = syoujouSetting.DETAIL_HEIGHT;
            this.PrintWidth = syoujouSetting.DETAIL_WIDTH;
            // Cell sizes are stored in mm; e.g. a 254 mm cell becomes 10 in.
            float w = MmToInch(type.CELL_WIDTH);
            float h = MmToInch(type.CELL_HEIGHT);
            int cnt = 1;
            for (int i = 0; i < type.CELL_ROWS; i++)
            {
                for (int j = 0; j < type.CELL_COLS; j++)
                {
                    // The offset is the left margin plus j whole cells and gaps in mm, converted
                    // to inches; the adjustment is added after conversion, so it counts as inches.
                    // E.g. margin 10, cell 100, gap 5 and j = 1 give 115 mm, about 4.53 in.
                    float left = MmToInch(type.LEFT_MARGIN + j * (type.CELL_WIDTH + type.CELL_HORIZONTAL_MARGIN)) + syoujouSetting.ADJUST_RIGHT_MARGIN;
                    float top = MmToInch(type.TOP_MARGIN + i * (type.CELL_HEIGHT + type.CELL_VERTICAL_MARGIN)) + syoujouSetting.ADJUST_BOTTOM_MARGIN;
                    // cnt numbers the cells row by row from 1: with 2 rows and 2 columns the first
                    // row gets 1 and 2 and the second 3 and 4. Each data row needs fields with
                    // these suffixes.
                    string n = cnt.ToString();
                    this.detail.Controls.Add(new Picture { Name = "DESIGN_" + n, Image = syoujouSetting.SYOUJOU_DESIGHN, Left = left, Top = top, Width = w, Height = h, SizeMode = SizeModes.Stretch });
                    // Element offsets are relative to the cell's top-left corner; the title, pupil
                    // name and body are always visible, while class name and teacher name follow
                    // their setting flags.
                    AddText("SYOUJOU_TITLE_" + n, left + syoujouSetting.ADJ_SYOUJOU_TITLE_LEFT, top + syoujouSetting.ADJ_SYOUJOU_TITLE_TOP,
                        syoujouSetting.ADJ_SYOUJOU_TITLE_WIDTH, syoujouSetting.ADJ_SYOUJOU_TITLE_HEIGHT, syoujouSetting.ADJ_SYOUJOU_TITLE_FONT_SIZE, syoujouSetting, true);
                    AddText("CLASS_NAME_" + n, left + syoujouSetting.ADJ_CLASS_NAME_LEFT, top + syoujouSetting.ADJ_CLASS_NAME_TOP,
                        syoujouSetting.ADJ_CLASS_NAME_WIDTH, syoujouSetting.ADJ_CLASS_NAME_HEIGHT, syoujouSetting.ADJ_CLASS_NAME_FONT_SIZE, syoujouSetting, syoujouSetting.IS_CLASS_NAME);
                    AddText("JIDO_NAME_" + n, left + syoujouSetting.ADJ_JIDONAME_BOX_LEFT, top + syoujouSetting.ADJ_JIDONAME_BOX_TOP,
                        syoujouSetting.ADJ_JIDONAME_BOX_WIDTH, syoujouSetting.ADJ_JIDONAME_BOX_HEIGHT, syoujouSetting.ADJ_JIDONAME_FONT_SIZE, syoujouSetting, true);
                    AddText("TANNIN_NAME_" + n, left + syoujouSetting.ADJ_TANNINN_NAME_LEFT, top + syoujouSetting.ADJ_TANNINN_NAME_TOP,
                        syoujouSetting.ADJ_TANNINN_NAME_WIDTH, syoujouSetting.ADJ_TANNINN_NAME_HEIGHT, syoujouSetting.ADJ_TANNINN_NAME_FONT_SIZE, syoujouSetting, syoujouSetting.IS_DISP_TANNIN_NAME);
                    if (this.IsTategaki)
                    {
                        // One column of text a line, right to left.
                        float lineWidth = syoujouSetting.ADJ_HONBUN_BOX_WIDTH / 7f;
                        for (int k = 1; k <= 7; k++)
                        {
                            AddText("SPLIT_TEXT_" + n + "_" + k, left + syoujouSetting.ADJ_HONBUN_BOX_LEFT + syoujouSetting.ADJ_HONBUN_BOX_WIDTH - k * lineWidth,
                                top + syoujouSetting.ADJ_HONBUN_BOX_TOP, lineWidth, syoujouSetting.ADJ_HONBUN_BOX_HEIGHT, syoujouSetting.ADJ_HONBUN_BOX_FONT_SIZE, syoujouSetting, true);
                        }
                    }
                    else
                    {
                        // Horizontal layout: the whole body goes in one box bound to
                        // SYOUJOU_HONBUN_n.
                        AddText("SYOUJOU_HONBUN_" + n, left + syoujouSetting.ADJ_HONBUN_BOX_LEFT, top + syoujouSetting.ADJ_HONBUN_BOX_TOP,
                            syoujouSetting.ADJ_HONBUN_BOX_WIDTH, syoujouSetting.ADJ_HONBUN_BOX_HEIGHT, syoujouSetting.ADJ_HONBUN_BOX_FONT_SIZE, syoujouSetting, true);
                    }
                    cnt++;
                }
            }
        }

        private void AddText(string field, float left, float top, float width, float height, float fontSize, SyoujouSettingValue syoujouSetting, bool visible)
        {
            // Name and DataField are the same string, so each box shows the field of that name. An
            // empty font name falls back to MS Mincho, a size of zero or less to 12 pt, and an
            // empty colour name to black.
            this.detail.Controls.Add(new TextBox
            {
                Name = field,
                DataField = field,
                Left = left,
                Top = top,
                Width = width,
                Height = height,
                Visible = visible,
                VerticalText = this.IsTategaki,
                CharacterSpacing = syoujouSetting.CHARACTER_SPACING,
                Font = new Font(string.IsNullOrEmpty(syoujouSetting.FONT_NAME) ? "MS Mincho" : syoujouSetting.FONT_NAME, fontSize > 0 ? fontSize : 12f),
                ForeColor = string.IsNullOrEmpty(syoujouSetting.TEXT_COLOR) ? Color.Black : Color.FromName(syoujouSetting.TEXT_COLOR)
            });
        }

        private static float MmToInch(float mm)
        {
            // 25.4 mm to the inch.
            return mm / 25.4f;
        }
    }
}
