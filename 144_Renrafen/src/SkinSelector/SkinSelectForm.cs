/*
 * Modal dialog that shows one clickable tile per connection entry and passes a tile click to the
 * presenter as a skin change. ShowUseDialog collects the dictionary's values, LoadTools lays out
 * the tiles, and then the form is shown modally. A null or empty dictionary shows nothing.
 */
using ConnectionModels;
using SkinManagement;
using DevExpress.XtraEditors;
using ToolUseDialog;
using Resources2;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SkinSelector
{
	internal class SkinSelectForm : XtraForm, IToolUseDialogView, IViewBase
	{
		public SkinSelectForm()
		{
			this.components = null;
            this.InitializeComponent();
			base.Icon = ToolServer.ToolBoxIcon;
		}

		public ISkinManager Presenter
		{
			get
			{
                return this.presenter;
			}
			set
			{
                this.presenter = value;
			}
		}

        /// <summary>
        /// Only the values are used; keys are ignored and tile order follows dictionary
        /// enumeration.
        /// </summary>
        public void ShowUseDialog( Dictionary<string, ConnectionInfo> tools ) {
            if ( tools == null || tools.Count <= 0 ) {
                return;
            }
            IList<ConnectionInfo> list = new List<ConnectionInfo>();
            foreach ( KeyValuePair<string, ConnectionInfo> pair in tools )
                list.Add( pair.Value );
            this.LoadTools( list );
            base.ShowDialog();
        }

        private void LoadTools( IList<ConnectionInfo> tools ) {
            // Clearing first removes tiles left from an earlier call.
            this.Controls.Clear();
            if ( tools == null || tools.Count <= 0 ) {
                return;
            }
            RenrafenTools renrafenTools = null;
            // Tiles flow left to right with 20-pixel gaps and wrap to a new row when the next tile
            // plus its gap would pass the form width. For example, with 100-wide tiles on a
            // 480-wide form, the tile at left 380 wraps because 380+100+20 exceeds 480.
            int left = 20;
            int top = 20;
            Image image = null;
            for ( int index = 0; index < tools.Count; ++index ) {
                renrafenTools = new RenrafenTools();
                if ( left + renrafenTools.Width + 20 > this.Width ) {
                    top = top + renrafenTools.Height + 20;
                    left = 20;
                }
                // The token is used as an image file path; if no such file exists the tile gets no
                // image.
                if ( File.Exists( tools[index].GetToken() ) )
                    image = Image.FromFile( tools[index].GetToken() );
                else
                    image = null;
                // Tiles are numbered from 1.
                renrafenTools.Initial( tools[index].GetUserName(), tools[index].GetHost(), image, false, index + 1 );
                renrafenTools.ToolsClicked += new ToolsClickedHandler( this.OnToolClicked );
                this.Controls.Add( renrafenTools );
                renrafenTools.Top = top;
                renrafenTools.Left = left;
                left += renrafenTools.Width + 20;
            }

        }

        /// <summary>
        /// Only the first handler argument is passed on as the skin name.
        /// </summary>
        private void OnToolClicked( string skinName, string value ) {
            this.Presenter.OnChangeSkin( skinName );
        }

        protected override void Dispose( bool disposing ) {
            if ( disposing && this.components != null )
                this.components.Dispose();
            base.Dispose( disposing );
        }

        /// <summary>
        /// AutoScroll lets rows that wrap below the visible area be scrolled into view.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager( typeof( SkinSelectForm ) );
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF( 6f, 12f );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new Size( 460, 344 );
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)componentResourceManager.GetObject( StringTable.GetText2( 52846 ) );
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringTable.GetText2( 107646 );
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = StringTable.GetText2( 91946 );
            this.ResumeLayout( false );

        }

        private ISkinManager presenter;

        private IContainer components;
    }
}
