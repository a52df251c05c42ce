using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.View.FindToolViewUCL
{
    //用于处理该层鼠标按下，其他需要取消被选中状态的层发生的鼠标事件
    delegate void ConditionClickHandler(ConditionLayoutPanel sender, Bean bean);

    //条件因点击了“x”而取消
    delegate void ConditionCancelHandler(ConditionViewEntity conditon);

    //条件已改变
    delegate void ConditionChangedHandler(IList<ConditionViewEntity> listCondition);

}
