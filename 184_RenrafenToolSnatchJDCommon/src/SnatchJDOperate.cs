using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.SnatchJD.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchJD.Common
{
	/// <summary>
	/// Workflow hooks for ToolOperate (as Snatch's SnatchOperate): the last step shows the downloaded
	/// items, and restarting goes back to item selection.
	/// </summary>
	public class SnatchJDOperate : ToolOperate
	{
		public override void LastStep()
		{
			ObjectGetter.GetPresenter<IShowDownloadItemsPresenter>().Start(string.Empty);
		}

		public override void ReStart()
		{
			ObjectGetter.GetPresenter<IChooseItemPresenter>().ReStart();
		}
	}
}
