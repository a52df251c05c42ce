/*
 * Registers each view form with the Autofac container builder, mostly as the interface its
 * presenter asks for, with a few registered by their own type or under a string name instead.
 * Every type is written from global:: so that no name is looked up relative to the enclosing
 * Renrafen.ToolBox namespaces. The method only adds registrations; nothing is resolved here.
 */
using Autofac.Builder;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Register
{
    /// <summary>
    /// View接口与实现窗体注册：展示器在构造函数中取其视图接口，每个视图接口对应实现它的窗体
    /// </summary>
    public class ViewRegister : IRegisterBase
    {
        /// <summary>
        /// In Autofac, a later registration of the same service becomes its default; each interface
        /// here is bound only once, so no line overrides another.
        /// </summary>
        public void AddRegister(ContainerBuilder builder)
        {
            // Several forms share a simple name (ShopEditForm) in different namespaces, so each
            // form and interface is written with its full name.
            builder.Register<global::App.Login.LoginForm>().As<global::Login.ILoginView>();
            // The login view's entity, which LoginPresenter takes from the container.
            builder.Register<global::Authentication.LoginAccount>();
            // The main window is registered as IToolViewHost, so code that needs the host receives
            // this form through that interface.
            builder.Register<global::ToolBoxMainWindow.MainForm>().As<global::ToolViewHost.IToolViewHost>();
            // SkinSelectForm is what a presenter receives when it asks for IToolUseDialogView.
            builder.Register<global::SkinSelector.SkinSelectForm>().As<global::ToolUseDialog.IToolUseDialogView>();
            // The built-in tool pages, which MainPresenter resolves by the name of their SysToolEnum member.
            builder.Register<global::StartPageTool.StartPageToolView>().Named(global::Renrafen.ToolBox.ViewEntity.SysToolEnum.Tool_StartPage.ToString());
            // The key is the member name of the enum, here "Tool_FindTool"; renaming a member
            // changes the key, and the lookup by name must change with it.
            builder.Register<global::FindTool.FindToolView>().Named(global::Renrafen.ToolBox.ViewEntity.SysToolEnum.Tool_FindTool.ToString());
            builder.Register<global::ShopSetTool.ShopSetToolView>().Named(global::Renrafen.ToolBox.ViewEntity.SysToolEnum.Tool_ShopSet.ToString());
            builder.Register<global::ViewerTool.ViewerToolView>().Named(global::Renrafen.ToolBox.ViewEntity.SysToolEnum.Tool_ViewTool.ToString());
            builder.Register<global::DownOrUpgradeTool.DownOrUpgradeToolView>().Named(global::Renrafen.ToolBox.ViewEntity.SysToolEnum.Tool_DownOrUpgrade.ToString());
            // Here global:: matters: written plainly, ToolBox.Home would be looked up as
            // Renrafen.ToolBox.Home from inside this namespace.
            builder.Register<global::ToolBox.Home.ToolsHomeView>().As<global::ToolDisplay.IToolDisplayView>();
            builder.Register<global::ToolFinderView.FindToolPanel>().As<global::ToolFinder.IToolListView>();
            builder.Register<global::ToolSelection.ToolSelectionForm>().As<global::Views.SortEditor.ISortEditorView>();
            builder.Register<global::Renrafen.ToolBox.View.MsgRemindView>().As<global::Renrafen.ToolBox.IView.IMsgRemindView>();
            // This IToolListView and the one bound to FindToolPanel are different types despite
            // the shared simple name, so each registration binds its own service.
            builder.Register<global::MessageTabs.MessageTabView>().As<global::ViewContracts.IToolListView>();
            builder.Register<global::SettingsDialogs.UseSettingsForm>().As<global::App.UsageInfo.ISettingsView>();
            builder.Register<global::SelectionDialogs.ComboSelectDialog>().As<global::App.UseDialogs.IDialogForm>();
            builder.Register<global::OrderUrlDialogs.UseOrderForm>().As<global::ClickOrderView.IClickOrderView>();
            builder.Register<global::App.ErrorDialogs.UseDialogForm>().As<global::App.ErrorDialogs.UseDialogView>();
            builder.Register<global::Views.UseDialogSimple.UseDialogSimpleForm>().As<global::Views.UseDialogSimple.IUseDialogSimpleView>();
            builder.Register<global::Views.ProgressDialog.ProgressDialogForm>().As<global::Views.ProgressDialog.IProgressDialogView>();
            builder.Register<global::Views.Progress.ProgressForm>().As<global::Views.Progress.IProgressView>();
            builder.Register<global::App.DownloadProgress.DownloadView>().As<global::App.DownloadProgress.IDownloadView>();
            builder.Register<global::App.ToolDetailing.ToolDetailView>().As<global::App.ToolDetailing.IToolDetailView>();

            // The shop editors, one per platform presenter.
            builder.Register<global::ShopAuthorization.Forms.ShopAuthForm>().As<global::Views.SortPresenter.ISortPresenterView>();
            // The editor form bound to the ShopEdit.Paipai interface; each line below pairs a
            // different namespace's ShopEditForm with a different editor interface, and the
            // namespace alone decides which form a presenter gets.
            builder.Register<global::ShopEditing.ShopEditForm>().As<global::ShopEdit.Paipai.IShopEditView>();
            builder.Register<global::ShopSettings.ShopEditForm>().As<global::Views.ApiGetter.IApiGetterView>();
            builder.Register<global::JingdongShopEditor.ShopEditForm>().As<global::Views.ShopEditJingdong.IShopEditJingdongView>();
            // ShopManagement.Forms.ShopEditForm here and ShopManagement.ShopEditForm further down
            // are distinct classes bound to distinct interfaces.
            builder.Register<global::ShopManagement.Forms.ShopEditForm>().As<global::Views.ShopEditAlibaba.IShopEditAlibabaView>();
            builder.Register<global::VDianShopEditor.ShopEditForm>().As<global::Views.ShopEdit.IShopEditView>();
            builder.Register<global::ShopAuthUi.ShopEditForm>().As<global::Views.ShopEditQuaveZa.IShopEditQuaveZaView>();
            builder.Register<global::ShopEditor.ShopEditForm>().As<global::Views.ShopEditHuiM.IShopEditHuiMView>();
            builder.Register<global::App.ShopAccounts.Ui.ShopEditForm>().As<global::ShopApiView.IShopApiView>();
            builder.Register<global::ShopBinding.ShopEditForm>().As<global::Views.ShopEditJinGua.IShopEditJinGuaView>();
            builder.Register<global::ShopManagement.ShopEditForm>().As<global::ShopManagement.IShopEditView>();
            builder.Register<global::ShopAuthForms.ShopEditForm>().As<global::MgjXdShopEditContracts.IShopEditView>();
            builder.Register<global::FccShopEditor.ShopEditForm>().As<global::ShopEdit.Fcc.IShopAddView>();
            builder.Register<global::CsvIngestion.ShopEditForm>().As<global::App.ShopEditing.IShopEditView>();
            // 关闭软件时的询问（ExitPrompt.ExitPromptPresenter）
            builder.Register<global::ExitPrompt.ExitPromptForm>().As<global::App.UsageDialogs.ExitView>();
            // 上传在线窗口（App.Uploader.Presenters.UploadPresenter）
            builder.Register<global::OnlineUpload.OnlineUploadView>().As<global::OnlineUpload.IOnlineUploadView>();
            // The shop list of the ShopSet tool page, and the category pickers.
            builder.Register<global::Renrafen.ToolBox.View.ShopSetView>().As<global::ShopSetViews.IShopListView>();
            // The category picker is exposed as ISortUseDialogView; UseDialogForm on the next line
            // serves the separate Views.UseDialog interface.
            builder.Register<global::SortPicking.SortPickerForm>().As<global::Views.SortUseDialog.ISortUseDialogView>();
            builder.Register<global::Views.UseDialog.UseDialogForm>().As<global::Views.UseDialog.IUseDialogView>();
            // App.ShopDetailing.IShopEditView is another editor interface with the common simple
            // name, bound to its own ShopEditForm.
            builder.Register<global::App.ShopDetailing.ShopEditForm>().As<global::App.ShopDetailing.IShopEditView>();
            // 关于（App.Presentation.Startup.StartupPresenter）
            builder.Register<global::App.Usage.View.UseDialogForm>().As<global::App.Usage.View.IUseDialogView>();
            // 外部程序工具：下载或选择已安装的启动文件（MainPresenter）
            builder.Register<global::Renrafen.ToolBox.Business.View.SelectStartupFileView>().As<global::StartupFileSelection.ILoginPromptView>();
        }
    }
}
