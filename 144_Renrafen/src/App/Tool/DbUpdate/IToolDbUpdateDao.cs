namespace App.Tool.DbUpdate
{
    /// <summary>
    /// The database updater's contract as DaoRegister registers it (DatabaseUpdater): the members
    /// are those of Renrafen.ToolBox.IDao.IUpdateDbDao, which the repair service's base class asks for.
    /// </summary>
    internal interface IToolDbUpdateDao : Renrafen.ToolBox.IDao.IUpdateDbDao
    {
    }
}
