// Stand-in for DevExpress 8.2 (DevExpress.XtraBars) bar items: the large buttons of a tool bar and
// the text items of a status bar. Each item becomes a WinForms tool strip item in the bar that
// links it; its Caption stays in step, and a click raises ItemClick.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraBars
{
    /// <summary>How a linked item is painted.</summary>
    public enum BarItemPaintStyle
    {
        Standard,
        Caption
    }

    /// <summary>Which settings of a link override its item's.</summary>
    public enum BarLinkUserDefines
    {
        None,
        PaintStyle
    }

    /// <summary>How a static item sizes itself: to its content, or to its Width (None).</summary>
    public enum BarStaticItemSize
    {
        Content,
        None
    }

    /// <summary>Which end of the bar an item sits at.</summary>
    public enum BarItemLinkAlignment
    {
        Default,
        Left,
        Right
    }

    /// <summary>Arguments of ItemClick: the item clicked.</summary>
    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item)
        {
            this.Item = item;
        }

        public BarItem Item { get; private set; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>An item that bars show.</summary>
    public abstract class BarItem : Component
    {
        private readonly List<ToolStripItem> shown = new List<ToolStripItem>();
        private string caption = string.Empty;

        public event ItemClickEventHandler ItemClick;

        public string Caption
        {
            get { return this.caption; }
            set
            {
                this.caption = value ?? string.Empty;
                foreach (ToolStripItem item in this.shown)
                {
                    item.Text = this.caption;
                }
            }
        }

        public int Id { get; set; }

        public string Name { get; set; }

        /// <summary>Makes the tool strip item that shows this item in a bar.</summary>
        internal ToolStripItem CreateShownItem(BarItemPaintStyle paintStyle)
        {
            ToolStripItem item = this.CreateToolStripItem(paintStyle);
            item.Text = this.caption;
            item.Click += delegate { this.OnItemClick(new ItemClickEventArgs(this)); };
            this.shown.Add(item);
            item.Disposed += delegate { this.shown.Remove(item); };
            return item;
        }

        protected abstract ToolStripItem CreateToolStripItem(BarItemPaintStyle paintStyle);

        protected virtual void OnItemClick(ItemClickEventArgs e)
        {
            ItemClickEventHandler handler = this.ItemClick;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }

    /// <summary>A tool bar button with a large picture above its caption.</summary>
    public class BarLargeButtonItem : BarItem
    {
        public Image LargeGlyph { get; set; }

        /// <summary>The least size of the button.</summary>
        public Size MinSize { get; set; }

        protected override ToolStripItem CreateToolStripItem(BarItemPaintStyle paintStyle)
        {
            ToolStripButton button = new ToolStripButton();
            button.Image = this.LargeGlyph;
            button.ImageScaling = ToolStripItemImageScaling.None;
            button.TextImageRelation = TextImageRelation.ImageAboveText;
            button.DisplayStyle = paintStyle == BarItemPaintStyle.Caption || this.LargeGlyph == null
                ? ToolStripItemDisplayStyle.Text
                : ToolStripItemDisplayStyle.ImageAndText;
            if (!this.MinSize.IsEmpty)
            {
                Size preferred = button.GetPreferredSize(Size.Empty);
                button.AutoSize = false;
                button.Size = new Size(Math.Max(preferred.Width, this.MinSize.Width), Math.Max(preferred.Height, this.MinSize.Height));
            }
            return button;
        }
    }

    /// <summary>A text item, mostly of a status bar.</summary>
    public class BarStaticItem : BarItem
    {
        public BarStaticItem()
        {
            this.TextAlignment = StringAlignment.Center;
        }

        public BarItemLinkAlignment Alignment { get; set; }

        public BarStaticItemSize AutoSize { get; set; }

        public BorderStyles Border { get; set; }

        public StringAlignment TextAlignment { get; set; }

        /// <summary>The width while AutoSize is None.</summary>
        public int Width { get; set; }

        protected override ToolStripItem CreateToolStripItem(BarItemPaintStyle paintStyle)
        {
            ToolStripLabel label = new ToolStripLabel();
            label.Alignment = this.Alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
            label.TextAlign = this.TextAlignment == StringAlignment.Near
                ? ContentAlignment.MiddleLeft
                : (this.TextAlignment == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleCenter);
            if (this.AutoSize == BarStaticItemSize.None && this.Width > 0)
            {
                label.AutoSize = false;
                label.Width = this.Width;
            }
            return label;
        }
    }

    /// <summary>A link of a bar to an item, with the link's own settings.</summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item)
            : this(BarLinkUserDefines.None, item, BarItemPaintStyle.Standard)
        {
        }

        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, BarItemPaintStyle paintStyle)
            : this(userDefine, item, string.Empty, false, true, true, 0, null, paintStyle)
        {
        }

        /// <param name="userDefine">which of the settings below the link overrides</param>
        /// <param name="item">the item linked</param>
        /// <param name="caption">the link's own caption</param>
        /// <param name="beginGroup">whether a separator goes before the link</param>
        /// <param name="visible">whether the link shows</param>
        /// <param name="mostRecentlyUsed">whether the link counts as recently used</param>
        /// <param name="width">the link's own width</param>
        /// <param name="keyTip">the link's key tip</param>
        /// <param name="paintStyle">how the link is painted</param>
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string caption, bool beginGroup, bool visible,
            bool mostRecentlyUsed, int width, string keyTip, BarItemPaintStyle paintStyle)
        {
            this.UserDefine = userDefine;
            this.Item = item;
            this.Caption = caption;
            this.BeginGroup = beginGroup;
            this.Visible = visible;
            this.PaintStyle = paintStyle;
        }

        public BarLinkUserDefines UserDefine { get; private set; }

        public BarItem Item { get; private set; }

        public string Caption { get; private set; }

        public bool BeginGroup { get; private set; }

        public bool Visible { get; private set; }

        public BarItemPaintStyle PaintStyle { get; private set; }
    }
}
