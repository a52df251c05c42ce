using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.SnatchPDD.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPDD.Common
{
	/// <summary>
	/// Workflow hooks for ToolOperate (as Snatch's SnatchOperate): the tool has no page of downloaded
	/// items, so the last step is item selection again; restarting also clears the downloaded items.
	/// </summary>
	public class SnatchPDDOperate : ToolOperate
	{
		public override void LastStep()
		{
			ObjectGetter.GetPresenter<IChooseItemPresenter>().Start();
		}

		public override void ReStart()
		{
			ObjectGetter.GetPresenter<IChooseItemPresenter>().ReStart();
		}
	}
}
