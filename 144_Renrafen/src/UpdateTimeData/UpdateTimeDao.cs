using Renrafen.ToolBox.Common;

namespace UpdateTimeData
{
    /// <summary>
    /// The base-data DAO under the name DaoRegister registers: Renrafen.ToolBox.Dao.ToolBaseDataDao.
    /// </summary>
    internal class UpdateTimeDao : Renrafen.ToolBox.Dao.ToolBaseDataDao, Dao.UpdateTime.IUpdateTimeDao, IDaoBase
    {
    }
}
