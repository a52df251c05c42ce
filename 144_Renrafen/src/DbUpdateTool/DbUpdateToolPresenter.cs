/*
 * Backs the database maintenance commands. UpdateDb runs UpdateData behind a progress bar.
 * UpdateData asks the upgrade service for two codes and hands them to the repair service, first
 * for the database update and then for the data update. RepaireDbSchema calls the repair service
 * directly, with no progress bar.
 */
using DatabaseRepair;
using Services.Upgrade;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using DbUpdateTool;
using Resources2;

namespace DbUpdateTool
{
    class DbUpdateToolPresenter : DatabaseUpdate.IDatabaseUpdatePresenter, IPresenterBase
    {
        private IDatabaseRepairService sysChecker;
        private IToolUpgradeService sysHelper;

        /// <summary>
        /// Both services are used later without a null check, so a null argument only fails when a
        /// command runs.
        /// </summary>
        public DbUpdateToolPresenter(IDatabaseRepairService o, IToolUpgradeService aa)
        {
            sysChecker = null;
            sysHelper = null;

            sysChecker = o;
            sysHelper = aa;
        }

        public void UpdateDb()
        {
            ExcuteUseProgessBar.Excute(StringTable.GetText2(28888), new ExcuteDelegate(UpdateData), new object[] { });
        }

        public void RepaireDbSchema()
        {
            sysChecker.RepaireDbSchema();
        }


        #region 检测数据库内容是否需要更新


        private object UpdateData(params object[] parms)
        {
            string boxCode = null;
            string msgCode = null;
            string updateCode = sysHelper.GetToolBoxCode(out boxCode, out msgCode);

            // The database update runs before the data update, and both take the same pair of
            // codes.
            sysChecker.UpdateDb(boxCode, msgCode);
            sysChecker.UpdateData(boxCode, msgCode);

            return null;
        }

        #endregion
    }
}
