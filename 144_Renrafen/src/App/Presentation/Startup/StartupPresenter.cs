/*
 * Starting shows the usage dialog with the tool box code from the upgrade service and the website
 * address. The address comes from DomainSetting.WebUrl when it is set and otherwise from a fixed
 * default. Both dependencies come in through the constructor, and Start uses them in that order.
 */
using System.Runtime.CompilerServices;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using App.Usage.View;
using Services.Upgrade;
using StartupPresentation;
namespace App.Presentation.Startup {
internal class StartupPresenter:IStartPresenter,IPresenterBase {
		private IToolUpgradeService toolUpgradeService;
		private IUseDialogView useDialogView;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public StartupPresenter(IUseDialogView view, IToolUpgradeService upgradeService) {
			toolUpgradeService = null;
			useDialogView = null;
			this.toolUpgradeService = upgradeService;
			this.useDialogView = view;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetWWW() {
			// A null or empty configured URL falls back to the built-in default.
			string www = Renrafen.ToolBox.Business.IService.DomainSetting.WebUrl;
			if (string.IsNullOrEmpty(www)) {
				www = "http://www.toolsite.example/";
			}
			return www;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Start() {
			string www=GetWWW();
			string toolBoxCode;
			string dbVer;
			// Both values come back as out parameters; only toolBoxCode is passed to the dialog.
			this.toolUpgradeService.GetToolBoxCode(out toolBoxCode, out dbVer);
			this.useDialogView.ShowUseDialog(toolBoxCode, www);
		}
	}
}
