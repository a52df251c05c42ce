using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.ItemFilter.IDao
{
    /// <summary>
    /// 添加关键词数据访问接口(关键词经ToolServer.RenrafenData保存，没有自己的方法)
    /// </summary>
    public interface IAddKeyWordsDao : ICommonDaoBase
    {
    }
}
