using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    /// <summary>
    /// 食品专有参数
    /// </summary>
    interface IFoodPropertyTaobaoPresenter : IBatchItemPresenter
    {
        // 重新载入控件
        new void BatchItem(IList<int> itemIds, string editValue);

        // 点击重置
        void OnBtnResetClick(IList<BatchItemViewEntity> list);

        // 点击确定按钮时的操作
        void OnBtnSaveClick(IList<Sp_foodSecurity> foodList);

        // 根据商品id从Sp_foodSecurity里面取得1个实体
        Sp_foodSecurity GetSpFoodSecurity(int itemId);
    }
}
