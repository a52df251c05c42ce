using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    /// <summary>
    /// 接口  拍拍属性批量
    /// </summary>
    internal  interface IPropertyPaipaiService : ICommonServiceBase
    {
        /// <summary>
        /// 接口 根据itemIdList 得到用于批量操作的 源数据
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        IList<Property_ListPaipaiViewEntity> GetSourceViewEntityList(IList<int> itemIdList);

        /// <summary>
        /// 接口 
        /// 根据要操作的 商品的结合 得到 商品名称集合
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        IList<string> GetItemNames(IList<int> itemIdList);

        /// <summary>
        /// 接口 保存 用户批量修改的信息
        /// 属性值发生变化的是.  添加, 修改, 删除, 项目名属性的当前数据值, 新的属性值, 是否全部是 颜色尺码属性对
        /// 属性名得到了变化的是. 添加, 修改, 删除, 属性名, 同时 颜色尺码属性对要相应的变化
        /// 属性名发生了 添加,删除,修改,并且这些属性名中本身包含了原始的颜色尺码属性名, 如果是删除 或 修改,
        /// 要对 颜色尺码属性对 进行相应的 添加,修改,删除 操作
        /// 颜色尺码属性对 的变化, 必须是在 属性名中的 大类 添加了, 修改了, 删除了的情况下, 做的适应性变化
        /// <param name="viewEntity"></param>
        void OnSaveChange(PropertyPaipaiViewEntity viewEntity);
    }
}
