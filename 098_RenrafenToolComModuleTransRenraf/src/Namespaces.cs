// Dao/TransRenrafenDataDao.cs imports this namespace (declared only by the program 144, with no
// type in use here).
namespace Renrafen.ToolBox.Dao
{
}
