using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    /// <summary>
    /// 接口  淘宝属性批量
    /// </summary>
    internal  interface IPropertyTaobaoService : ICommonServiceBase
    {
        /// <summary>
        /// 接口 根据itemIdList 得到用于批量操作的 源数据
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        IList<Property_ListTaobaoViewEntity> GetSourceViewEntityList(IList<int> itemIdList);

        /// <summary>
        /// 接口 
        /// 根据要操作的 商品的结合 得到 商品名称集合
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        IList<string> GetItemNames(IList<int> itemIdList);

        /// <summary>
        /// 接口 保存 用户批量修改的信息
        /// 属性值发生变化的是.
        /// 添加, 修改, 删除, 项目名属性的当前数据值, 新的属性值, 是否全部是 颜色尺码属性对
        /// 邮编属性, 如果为删除, 则类型必定为全部
        /// 属性名得到了变化的是. 添加, 修改, 删除, 属性名, 同时 颜色尺码属性对要相应的变化
        /// 属性名发生了 添加,删除,修改,并且这些属性名中本身包含了原始的颜色尺码属性名, 如果是删除 或 修改,
        /// 要对 颜色尺码属性对 进行相应的 添加,修改,删除 操作
        /// <param name="viewEntity"></param>
        void OnSaveChange(PropertyTaobaoViewEntity viewEntity);
    }
}
