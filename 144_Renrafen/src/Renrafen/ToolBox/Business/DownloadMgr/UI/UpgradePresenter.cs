/*
 * Decides at startup whether the program must upgrade, and starts the upgrade. Start runs the
 * private Upgrade check behind a progress bar. That check asks the upgrade service NeedUpgrade and
 * packs both of its results into an UpgradeCheckResult. Start then returns false when no upgrade
 * is needed. If the service asked for a notice, it shows a message and upgrades. Otherwise it
 * upgrades only when the view's dialog returns true. A true return always means m_loader.Upgrade
 * was called.
 */
using System;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Common;
using DevExpress.XtraEditors;
using Autofac;
using Services.Upgrade;
using Views.UseDialogSimple;


namespace Renrafen.ToolBox.Business.DownloadMgr.UI
{
    //升级控制者
    internal class UpgradePresenter : StartupCheck.IStartupCheckPresenter, IPresenterBase
    {
        private IUseDialogSimpleView m_view;
        private IToolUpgradeService m_loader;

        /// <summary>
        /// 构造方法
        /// </summary>
        public UpgradePresenter(IToolUpgradeService loader, IUseDialogSimpleView view)
        {
            m_view = null;
            m_loader = null;

            m_loader = loader;
            m_view = view;
        }
       
        /// <summary>
        /// 开始
        /// </summary>
        public bool Start()
        {
            try
            {
                object result = ExcuteUseProgessBar.Excute("正在检查更新，请稍后...", new ExcuteDelegate(Upgrade));
                // A null result, or one of another type, leaves both flags false, so Start returns
                // false.
                UpgradeCheckResult ret = result as UpgradeCheckResult;
                
                bool alert = false;
                bool need = false;
                if (ret != null)
                {
                    alert = ret.ShowNotice;
                    need = ret.NeedsUpgrade;
                }

                if (need == false)
                {
                    return false;
                }

                if (alert)
                {
                    // The message box result is not read, so the upgrade follows as soon as the
                    // box closes.
                    DevExpress.XtraEditors.XtraMessageBox.Show("检测到当前程序于近期更新，为保证程序运行正常，需再次升级，点击【确定】继续升级，点击【取消】则退出程序。");
                    m_loader.Upgrade();
                    return true;
                }

                if (m_view.ShowUseDialog())
                {
                    m_loader.Upgrade();
                    return true;
                }

                return false;
            }
            catch (Exception xe)
            {
                Renrafen.CommonUtil.Log.WriteLog("启动失败", xe);
                return false;
            }
        }

        /// <summary>
        /// Carries both outputs of NeedUpgrade out of the progress-bar delegate, which returns a
        /// single object.
        /// </summary>
        private class UpgradeCheckResult
        {
            public bool ShowNotice;
            public bool NeedsUpgrade;
        }

        /// <summary>
        /// 检查是否需要升级
        /// </summary>
        private object Upgrade(params object[] parms)
        {
            UpgradeCheckResult result = new UpgradeCheckResult();

            // A failing NeedUpgrade is logged here and leaves both flags false, so the delegate
            // still returns a result object.
            try
            {
                bool alertself = false;
                bool ret = m_loader.NeedUpgrade(out alertself);

                result.NeedsUpgrade = ret;
                result.ShowNotice = alertself;
            }
            catch (Exception xe)
            {
                Renrafen.CommonUtil.Log.WriteLog("执行升级失败", xe);
            }

            return result;
        }
    }
}
