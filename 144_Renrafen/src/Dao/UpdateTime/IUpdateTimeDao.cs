namespace Dao.UpdateTime
{
    /// <summary>
    /// The base-data DAO as BaseDataUpdater asks for it: the members are those of
    /// Renrafen.ToolBox.IDao.IToolBaseDataDao (last update times, inserting, deleting what the
    /// server marked deleted).
    /// </summary>
    internal interface IUpdateTimeDao : Renrafen.ToolBox.IDao.IToolBaseDataDao
    {
    }
}
