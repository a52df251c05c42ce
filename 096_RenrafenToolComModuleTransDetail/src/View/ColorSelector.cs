/*
 * Draws a fixed grid of 80 colour cells, 8 per row, plus a button that opens the system colour
 * dialog. A click on a cell, or OK in the dialog, goes through SelectColor. SelectColor stores the
 * colour in SelectedColor and, when paintControl is set, paints that control's background.
 * DefaultColor is read only as the dialog's starting colour while nothing has been chosen yet.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.TransDetail.View
{
    /// <summary>
    /// 颜色面板：点一个颜色(或"其他颜色"中选一个)即为SelectedColor，并设为paintControl的背景色
    /// </summary>
    public class ColorSelector : UserControl
    {
        /// <summary>
        /// Grid step in pixels; each cell is 2 pixels smaller, which leaves a gap between
        /// neighbours.
        /// </summary>
        private const int CellSize = 18;
        /// <summary>
        /// Cells per row: index i lands in column i % 8 and row i / 8.
        /// </summary>
        private const int Columns = 8;

        /// <summary>
        /// 面板上的颜色，每行8个
        /// </summary>
        private static readonly Color[] PaletteColors = new Color[]
        {
            Color.Black, Color.FromArgb(64, 64, 64), Color.Gray, Color.DarkGray, Color.Silver, Color.LightGray, Color.Gainsboro, Color.White,
            Color.DarkRed, Color.Red, Color.OrangeRed, Color.Orange, Color.Gold, Color.Yellow, Color.LightYellow, Color.Beige,
            Color.DarkGreen, Color.Green, Color.ForestGreen, Color.LimeGreen, Color.Lime, Color.LightGreen, Color.PaleGreen, Color.Honeydew,
            Color.Navy, Color.DarkBlue, Color.Blue, Color.RoyalBlue, Color.DodgerBlue, Color.DeepSkyBlue, Color.LightSkyBlue, Color.AliceBlue,
            Color.Indigo, Color.Purple, Color.DarkViolet, Color.MediumOrchid, Color.Violet, Color.Plum, Color.Thistle, Color.Lavender,
            Color.Maroon, Color.Brown, Color.Sienna, Color.Chocolate, Color.Peru, Color.SandyBrown, Color.Tan, Color.Wheat,
            Color.Teal, Color.DarkCyan, Color.LightSeaGreen, Color.Turquoise, Color.Cyan, Color.Aquamarine, Color.PaleTurquoise, Color.Azure,
            Color.MediumVioletRed, Color.DeepPink, Color.HotPink, Color.PaleVioletRed, Color.LightPink, Color.Pink, Color.MistyRose, Color.LavenderBlush,
            Color.DarkOliveGreen, Color.Olive, Color.OliveDrab, Color.YellowGreen, Color.GreenYellow, Color.Khaki, Color.PaleGoldenrod, Color.LemonChiffon,
            Color.SlateGray, Color.DimGray, Color.SteelBlue, Color.CadetBlue, Color.CornflowerBlue, Color.LightSteelBlue, Color.PowderBlue, Color.GhostWhite
        };

        private Button btnMoreColor;
        private ColorDialog colorDialog;

        public ColorSelector()
        {
            this.btnMoreColor = new Button();
            this.colorDialog = new ColorDialog();
            this.SuspendLayout();
            // The 80 palette colours fill 10 rows. For example, index 19 sits in column 3, row 2,
            // at (9 + 54, 4 + 36) = (63, 40).
            for (int i = 0; i < PaletteColors.Length; i++)
            {
                Panel cell = new Panel();
                cell.BackColor = PaletteColors[i];
                cell.BorderStyle = BorderStyle.FixedSingle;
                cell.Cursor = Cursors.Hand;
                cell.Location = new Point(9 + (i % Columns) * CellSize, 4 + (i / Columns) * CellSize);
                // 16 by 16 pixels, inside an 18-pixel step.
                cell.Size = new Size(CellSize - 2, CellSize - 2);
                cell.Click += new EventHandler(this.cell_Click);
                this.Controls.Add(cell);
            }
            // Placed just below the tenth row: 4 + 10 * 18 + 4 = 188. That row count matches the
            // 80-entry palette, so more colours would reach into the button.
            this.btnMoreColor.Location = new Point(9, 4 + 10 * CellSize + 4);
            // As wide as the grid minus the trailing gap: 8 * 18 - 2 = 142.
            this.btnMoreColor.Size = new Size(Columns * CellSize - 2, 24);
            this.btnMoreColor.Text = "其他颜色...";
            this.btnMoreColor.Click += new EventHandler(this.btnMoreColor_Click);
            this.Controls.Add(this.btnMoreColor);
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Name = "ColorSelector";
            this.Size = new Size(162, 215);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 最先显示的颜色
        /// </summary>
        public Color DefaultColor { get; set; }

        /// <summary>
        /// 选中的颜色
        /// </summary>
        public Color SelectedColor { get; set; }

        /// <summary>
        /// 选中颜色时设背景色的控件
        /// </summary>
        public Control paintControl { get; set; }

        private void SelectColor(Color color)
        {
            this.SelectedColor = color;
            // Without paintControl the choice is only stored.
            if (this.paintControl != null)
            {
                this.paintControl.BackColor = color;
            }
        }

        private void cell_Click(object sender, EventArgs e)
        {
            // The clicked cell's own BackColor is the value, so no index lookup is needed.
            this.SelectColor(((Control)sender).BackColor);
        }

        private void btnMoreColor_Click(object sender, EventArgs e)
        {
            // The dialog opens on the last selected colour, or on DefaultColor while SelectedColor
            // is still Color.Empty.
            this.colorDialog.Color = this.SelectedColor.IsEmpty ? this.DefaultColor : this.SelectedColor;
            // Cancel leaves SelectedColor and paintControl unchanged.
            if (this.colorDialog.ShowDialog() == DialogResult.OK)
            {
                this.SelectColor(this.colorDialog.Color);
            }
        }
    }
}
