// Stand-in for DevExpress 8.2 (DevExpress.XtraBars.BarManager, Bar, BarDockControl and
// BarAndDockingController). When the designer code ends (EndInit), the manager docks its four dock
// controls at the top, bottom, left and right of the form and puts each bar, as a WinForms tool
// strip with its linked items, into the dock control of its DockStyle.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    /// <summary>Where a bar is docked.</summary>
    public enum BarDockStyle
    {
        None,
        Top,
        Bottom
    }

    /// <summary>Where a bar may be docked.</summary>
    public enum BarCanDockStyle
    {
        All,
        Bottom
    }

    /// <summary>Behaviour switches of a bar.</summary>
    public class BarOptions
    {
        public BarOptions()
        {
            this.AllowQuickCustomization = true;
            this.DrawDragBorder = true;
        }

        public bool AllowQuickCustomization { get; set; }

        public bool DrawDragBorder { get; set; }

        /// <summary>Whether the bar takes its whole row.</summary>
        public bool UseWholeRow { get; set; }
    }

    /// <summary>The links of a bar.</summary>
    public class LinksInfo : Collection<LinkPersistInfo>
    {
        public void AddRange(LinkPersistInfo[] links)
        {
            foreach (LinkPersistInfo link in links)
            {
                this.Add(link);
            }
        }
    }

    /// <summary>A tool bar or status bar of a BarManager.</summary>
    public class Bar : Component
    {
        private readonly AppearanceObject appearance = new AppearanceObject();
        private readonly BarOptions optionsBar = new BarOptions();
        private readonly LinksInfo linksPersistInfo = new LinksInfo();

        public AppearanceObject Appearance
        {
            get { return this.appearance; }
        }

        public string BarName { get; set; }

        public string Text { get; set; }

        public BarCanDockStyle CanDockStyle { get; set; }

        public int DockCol { get; set; }

        public int DockRow { get; set; }

        public BarDockStyle DockStyle { get; set; }

        public LinksInfo LinksPersistInfo
        {
            get { return this.linksPersistInfo; }
        }

        public BarOptions OptionsBar
        {
            get { return this.optionsBar; }
        }

        /// <summary>The tool strip that shows this bar and its links.</summary>
        internal ToolStrip CreateToolStrip(bool statusBar)
        {
            ToolStrip strip = new ToolStrip();
            strip.Name = this.BarName;
            strip.Text = this.Text;
            strip.GripStyle = ToolStripGripStyle.Hidden;
            strip.CanOverflow = false;
            strip.Dock = System.Windows.Forms.DockStyle.Top;
            if (statusBar)
            {
                strip.RenderMode = ToolStripRenderMode.System;
            }
            foreach (LinkPersistInfo link in this.linksPersistInfo)
            {
                if (link.Item == null || !link.Visible)
                {
                    continue;
                }
                if (link.BeginGroup && strip.Items.Count > 0)
                {
                    strip.Items.Add(new ToolStripSeparator());
                }
                BarItemPaintStyle paintStyle = link.UserDefine == BarLinkUserDefines.PaintStyle ? link.PaintStyle : BarItemPaintStyle.Standard;
                strip.Items.Add(link.Item.CreateShownItem(paintStyle));
            }
            // Tall items (large buttons) need a taller strip than the usual one.
            int tallest = 0;
            foreach (ToolStripItem item in strip.Items)
            {
                tallest = Math.Max(tallest, item.AutoSize ? item.GetPreferredSize(Size.Empty).Height : item.Height);
            }
            if (tallest + strip.Padding.Vertical + 3 > strip.Height)
            {
                strip.AutoSize = false;
                strip.Height = tallest + strip.Padding.Vertical + 3;
            }
            return strip;
        }
    }

    /// <summary>The bars of a BarManager.</summary>
    public class Bars : Collection<Bar>
    {
        public void AddRange(Bar[] bars)
        {
            foreach (Bar bar in bars)
            {
                this.Add(bar);
            }
        }
    }

    /// <summary>The items of a BarManager.</summary>
    public class BarItems : Collection<BarItem>
    {
        public void AddRange(BarItem[] items)
        {
            foreach (BarItem item in items)
            {
                this.Add(item);
            }
        }
    }

    /// <summary>The dock controls of a BarManager, in the order top, bottom, left, right.</summary>
    public class BarDockControls : Collection<BarDockControl>
    {
    }

    /// <summary>A strip along one edge of the form that holds the bars docked there.</summary>
    public class BarDockControl : Control
    {
        public BarDockControl()
        {
            this.TabStop = false;
            this.Size = Size.Empty;
        }

        /// <summary>Takes a bar's tool strip and grows to hold it.</summary>
        internal void AddBar(ToolStrip strip)
        {
            this.Controls.Add(strip);
            strip.BringToFront();
            this.Visible = true;
            int extent = 0;
            foreach (Control child in this.Controls)
            {
                extent += child.AutoSize ? child.GetPreferredSize(Size.Empty).Height : child.Height;
            }
            if (this.Dock == DockStyle.Left || this.Dock == DockStyle.Right)
            {
                this.Width = extent;
            }
            else
            {
                this.Height = extent;
            }
        }
    }

    /// <summary>Shared settings of bars.</summary>
    public class BarAndDockingController : Component, ISupportInitialize
    {
        private readonly BarControllerProperties propertiesBar = new BarControllerProperties();

        public BarAndDockingController()
        {
        }

        public BarAndDockingController(IContainer container)
        {
            container.Add(this);
        }

        public BarControllerProperties PropertiesBar
        {
            get { return this.propertiesBar; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>Bar settings of a BarAndDockingController.</summary>
    public class BarControllerProperties
    {
        public BarControllerProperties()
        {
            this.AllowLinkLighting = true;
        }

        /// <summary>Whether links light up under the mouse.</summary>
        public bool AllowLinkLighting { get; set; }
    }

    /// <summary>Keeps the bars of a form and shows them in its dock controls.</summary>
    public class BarManager : Component, ISupportInitialize
    {
        private static readonly DockStyle[] DockOrder = { DockStyle.Top, DockStyle.Bottom, DockStyle.Left, DockStyle.Right };

        private readonly Bars bars = new Bars();
        private readonly BarItems items = new BarItems();
        private readonly BarDockControls dockControls = new BarDockControls();
        private readonly RepositoryItemCollection repositoryItems = new RepositoryItemCollection();
        private bool initializing;
        private bool shown;

        public BarManager()
        {
        }

        public BarManager(IContainer container)
        {
            container.Add(this);
        }

        public Bars Bars
        {
            get { return this.bars; }
        }

        public BarItems Items
        {
            get { return this.items; }
        }

        public BarDockControls DockControls
        {
            get { return this.dockControls; }
        }

        public RepositoryItemCollection RepositoryItems
        {
            get { return this.repositoryItems; }
        }

        public BarAndDockingController Controller { get; set; }

        /// <summary>The form (or control) whose edges hold the bars.</summary>
        public Control Form { get; set; }

        /// <summary>The image list for item glyphs.</summary>
        public object Images { get; set; }

        public int MaxItemId { get; set; }

        /// <summary>The bar that is the form's status bar.</summary>
        public Bar StatusBar { get; set; }

        public void BeginInit()
        {
            this.initializing = true;
        }

        public void EndInit()
        {
            this.initializing = false;
            this.ShowBars();
        }

        /// <summary>Docks the dock controls and fills them with the bars, once.</summary>
        private void ShowBars()
        {
            if (this.initializing || this.shown)
            {
                return;
            }
            this.shown = true;
            for (int i = 0; i < this.dockControls.Count && i < DockOrder.Length; i++)
            {
                this.dockControls[i].Dock = DockOrder[i];
                // Shown once a bar docks in it.
                this.dockControls[i].Visible = false;
            }
            foreach (Bar bar in this.bars)
            {
                int side = bar.DockStyle == BarDockStyle.Bottom || bar == this.StatusBar ? 1 : 0;
                if (bar.DockStyle == BarDockStyle.None && bar != this.StatusBar)
                {
                    continue;
                }
                if (side < this.dockControls.Count)
                {
                    this.dockControls[side].AddBar(bar.CreateToolStrip(bar == this.StatusBar));
                }
            }
        }
    }
}
