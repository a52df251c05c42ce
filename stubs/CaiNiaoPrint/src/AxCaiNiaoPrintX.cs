// Stand-in for the ActiveX host of the CaiNiao print control (AxCaiNiaoPrint.AxCaiNiaoPrintX). It
// passes every call to a CaiNiaoPrintX stand-in and, as the design view, draws the current page's
// items; a click on an item selects it (GET_VALUE("ItemName", "selected")).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using CaiNiaoPrint;

namespace AxCaiNiaoPrint
{
    /// <summary>
    /// 菜鸟打印控件（设计视图）
    /// </summary>
    public class AxCaiNiaoPrintX : Control, ISupportInitialize
    {
        private readonly CaiNiaoPrintX _ocx = new CaiNiaoPrintX();

        public AxCaiNiaoPrintX()
        {
            this.BackColor = Color.White;
            this.DoubleBuffered = true;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public bool PRINT_INITA(object Top, object Left, object Width, object Height, string strPrintName)
        {
            return Changed(_ocx.PRINT_INITA(Top, Left, Width, Height, strPrintName));
        }

        public bool ADD_PRINT_SETUP_BKIMG(string strContent)
        {
            return _ocx.ADD_PRINT_SETUP_BKIMG(strContent);
        }

        public bool ADD_PRINT_DATA(string strDataStyle, object varDataValue)
        {
            return Changed(_ocx.ADD_PRINT_DATA(strDataStyle, varDataValue));
        }

        public bool ADD_PRINT_TEXTA(string strItemName, object Top, object Left, object Width, object Height, string strContent)
        {
            return Changed(_ocx.ADD_PRINT_TEXTA(strItemName, Top, Left, Width, Height, strContent));
        }

        public bool SET_PRINT_STYLEA(object varItemNameID, string strStyleName, object varStyleValue)
        {
            return Changed(_ocx.SET_PRINT_STYLEA(varItemNameID, strStyleName, varStyleValue));
        }

        public bool SET_PRINT_CONTENT(string strItemName, object strContent)
        {
            return Changed(_ocx.SET_PRINT_CONTENT(strItemName, strContent));
        }

        public bool SET_SHOW_MODE(string strModeType, object varModeValue)
        {
            return _ocx.SET_SHOW_MODE(strModeType, varModeValue);
        }

        public bool NewPageA()
        {
            return Changed(_ocx.NewPageA());
        }

        public object GET_VALUE(string ValueType, object ValueIndex)
        {
            return _ocx.GET_VALUE(ValueType, ValueIndex);
        }

        public int SELECT_PRINTER()
        {
            return _ocx.SELECT_PRINTER();
        }

        public bool PRINT()
        {
            return _ocx.PRINT();
        }

        public int PREVIEW()
        {
            return _ocx.PREVIEW();
        }

        public string PRINT_DESIGN()
        {
            return Changed(_ocx.PRINT_DESIGN());
        }

        private T Changed<T>(T result)
        {
            this.Invalidate();
            return result;
        }

        /// <summary>
        /// Item position on screen; lengths are pixels unless they carry mm, cm, in or pt.
        /// </summary>
        private static Rectangle Bounds(CaiNiaoPrintX.PrintItem item)
        {
            return new Rectangle(Pixels(item.Left), Pixels(item.Top), Math.Max(Pixels(item.Width), 20), Math.Max(Pixels(item.Height), 12));
        }

        private static int Pixels(string length)
        {
            Match match = Regex.Match(length ?? string.Empty, @"^\s*(-?[\d.]+)\s*(mm|cm|in|pt|px)?", RegexOptions.IgnoreCase);
            double value;
            if (!match.Success || !double.TryParse(match.Groups[1].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                return 0;
            }
            switch (match.Groups[2].Value.ToLowerInvariant())
            {
                case "mm":
                    return (int)(value * 96 / 25.4);
                case "cm":
                    return (int)(value * 96 / 2.54);
                case "in":
                    return (int)(value * 96);
                case "pt":
                    return (int)(value * 96 / 72);
                default:
                    return (int)value;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (CaiNiaoPrintX.PrintItem item in _ocx.CurrentPage)
            {
                Rectangle bounds = Bounds(item);
                bool selected = item.Name == _ocx.SelectedItemName;
                e.Graphics.DrawRectangle(selected ? Pens.Blue : Pens.Gray, bounds);
                TextRenderer.DrawText(e.Graphics, item.Content, this.Font, bounds, Color.Black, TextFormatFlags.WordBreak);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            _ocx.SelectedItemName = null;
            foreach (CaiNiaoPrintX.PrintItem item in _ocx.CurrentPage)
            {
                if (Bounds(item).Contains(e.Location))
                {
                    _ocx.SelectedItemName = item.Name;
                }
            }
            this.Invalidate();
        }
    }
}
