using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.DbEntity;

namespace Renrafen.Tool.UploadMoGuJie.IView
{
    /// <summary>
    /// BatchEditPropertyView 的接口（成员取自实现类）
    /// </summary>
    public interface IBatchEditPropertyView : IViewBase
    {
        IBatchEditPropertyPresenter BatchEditPropertyPresenter { get; set; }

        /// <summary>
        /// 平台Id
        /// </summary>
        int SysId { get; }

        void ShowView();

        void IntialView(IList<Property_ListMogujieViewEntity> viewEntityList);

        void ShowMsg(string msg);

        /// <summary>
        /// 重置当前类目的属性修改
        /// </summary>
        void ResetChange();

        /// <summary>
        /// 关闭视图
        /// </summary>
        void CloseView();

        void InitProperty(int sortId, DataTable dtProperty, DataTable dtAllPropertyValue);

        /// <summary>
        /// Acts only when checkBox is ticked. If hasEdited is true, only the group's "不打算修改" box is
        /// unticked; otherwise every other box in the group is unticked. A box that comes back here
        /// because it was unticked is no longer checked, so nothing further happens.
        /// </summary>
        void ChangeCheckState(DevExpress.XtraEditors.CheckEdit checkBox, bool hasEdited);

        void RemoveChildControl(Control parentControl);

        void AttachChildControl(Control parentControl);

        /// <summary>
        /// Returns an empty string on success, otherwise the first message to show. viewEntity is
        /// replaced only after the category checks pass. Entities collected before a validation
        /// error stay in the list.
        /// </summary>
        string GetPropertyTaobaoViewEntity(ref PropertyMogujieViewEntity viewEntity);

        /// <summary>
        /// 改变行颜色，选择下一行
        /// </summary>
        void ChangeRowColorAndGoNext();
    }
}
