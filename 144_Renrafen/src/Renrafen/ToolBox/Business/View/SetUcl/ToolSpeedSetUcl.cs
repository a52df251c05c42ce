/*
 * A settings panel for a thread count and three on/off options, where every property reads or
 * writes its control directly, so values always reflect the live UI state. The thread count is
 * held by four radio buttons; the options map one-to-one onto check boxes.
 */
using System.Runtime.CompilerServices;

namespace Renrafen.ToolBox.Business.View.SetUcl
{
	public partial class ToolSpeedSetUcl : DevExpress.XtraEditors.XtraUserControl
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ToolSpeedSetUcl()
		{
			// Dispose relies on this null check when no container is created.
			this.components = null;
			this.InitializeComponent();
		}

		public int MaxThreadNum
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (this.rbThread5.Checked)
				{
					return 5;
				}
				if (this.rbThread10.Checked)
				{
					return 10;
				}
				if (this.rbThread15.Checked)
				{
					return 15;
				}
				// Fallback: any state where none of the first three is checked reads as 20.
				return 20;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Values other than 5, 10, 15 or 20 are ignored, so setting 8 leaves the current
				// selection unchanged.
				if (value != 5)
				{
					if (value != 10)
					{
						if (value != 15)
						{
							if (value == 20)
							{
								this.rbThread20.Checked = true;
							}
						}
						else
						{
							this.rbThread15.Checked = true;
						}
					}
					else
					{
						this.rbThread10.Checked = true;
					}
				}
				else
				{
					this.rbThread5.Checked = true;
				}
			}
		}

		public bool SNATCH
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.chkSnatch.Checked;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.chkSnatch.Checked = value;
			}
		}

		public bool COPYTOALIBABA
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.chkCopyToAlibaba.Checked;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.chkCopyToAlibaba.Checked = value;
			}
		}

		public bool SNATCHJD
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.chkSnatchJd.Checked;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.chkSnatchJd.Checked = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
