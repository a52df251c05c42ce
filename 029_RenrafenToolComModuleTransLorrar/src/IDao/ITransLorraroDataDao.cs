using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransLorraroData.IDao
{
    /// <summary>
    /// 易掌柜数据导入中阿里巴巴商品的数据访问接口
    /// </summary>
    public interface ITransLorraroDataDao : ICommonDaoBase
    {
        /// <summary>
        /// 易掌柜的网店数据库文件
        /// </summary>
        string LorraroDbPathStr { get; set; }

        /// <summary>
        /// 把已导入商品中的阿里巴巴商品写成易掌柜的 sp_alibabaItem；返回空字符串为成功，否则为失败原因
        /// </summary>
        /// <param name="dicTbItemIdAndEzgItemId">工具箱商品ID对应易掌柜商品ID</param>
        string ImportAlibabaItems(IDictionary<int, int> dicTbItemIdAndEzgItemId);
    }
}
