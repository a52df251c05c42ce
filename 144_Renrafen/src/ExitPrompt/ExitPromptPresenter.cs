/*
 * Decides what to do on exit. When the user asked not to be reminded, it returns the stored choice
 * directly; otherwise it shows the exit dialog prefilled with the stored choice and saves what the
 * user picks. It returns -1 when the dialog yields no settings, and in that case the stored
 * settings are left unchanged.
 */
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.ViewEntity;


namespace ExitPrompt
{
    class ExitPromptPresenter : Presenters.ToolStart.IToolStartPresenter, Renrafen.ToolBox.Common.IPresenterBase
    {
        private ExitSettings.IExitSettingsService exitSettingsService;
        private App.UsageDialogs.ExitView exitView;

        public ExitPromptPresenter(
            App.UsageDialogs.ExitView view,
            ExitSettings.IExitSettingsService settingsService)
        {
            this.exitView = null;
            this.exitSettingsService = null;

            this.exitView = view;
            this.exitSettingsService = settingsService;
        }

        public int Start()
        {
            int selectOpe = this.exitSettingsService.SelectOpeWhenExit;
            bool noRemindNextTime = this.exitSettingsService.NoRemindNextTimeWhenExit;

            if (noRemindNextTime)
            {
                return selectOpe;
            }

            ExitAppSettings settings = new ExitAppSettings();
            // The dialog always opens with the no-remind box cleared, since reaching this point
            // means it is cleared in storage.
            settings.SetNoRemindNextTimeWhenExit(false);
            settings.SetSelectOpeWhenExit(selectOpe);
            settings = this.exitView.ShowUseDialog(settings);

            if (settings == null)
            {
                return -1;
            }

            this.exitSettingsService.SelectOpeWhenExit = settings.GetSelectOpeWhenExit();
            this.exitSettingsService.NoRemindNextTimeWhenExit = settings.GetNoRemindNextTimeWhenExit();

            return settings.GetSelectOpeWhenExit();
        }
    }
}
