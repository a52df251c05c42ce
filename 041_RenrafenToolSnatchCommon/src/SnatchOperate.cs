/*
 * Overrides ToolOperate's last-step and restart hooks by fetching presenters from ObjectGetter and
 * delegating the work to them.
 */
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.Snatch.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Snatch.Common
{
	public class SnatchOperate : ToolOperate
	{
		public override void LastStep()
		{
			var showDownPresenter = ObjectGetter.GetPresenter<IShowDownloadItemsPresenter>();

			showDownPresenter.Start(string.Empty);
		}

		public override void ReStart()
		{
			// The restart is handed to the choose-item presenter rather than done here.
			var choosItemPre = ObjectGetter.GetPresenter<IChooseItemPresenter>();

			choosItemPre.ReStart();
		}


	}
}
