/*
 * Runs the property-conversion step of a multi-step flow. It connects a view and a conversion
 * service, passes the service's progress and completion events on to the view, and moves to the
 * neighbouring steps when the user asks. Start shows the view, resets its progress display and
 * asks the service to begin, and the service later hands back the result list for display. OnNext
 * saves the chosen property-name pairs and starts the detail step. OnBeforeStep goes back to the
 * category step. Neighbouring presenters are created on first use and given this presenter's
 * ToolCode.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.ToolBox.Common;
using Autofac;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using DevExpress.XtraEditors;

namespace Renrafen.Tool.ComModule.CommOperate.Presenter
{
    /// <summary>
    /// 转换类目(确定转换类目弹出页)属性展示页
    /// </summary>
    public class SetTransSortPropertyPresenter : CommonBasePresenter, ISetTransSortPropertyPresenter
    {
        private ISetTransSortPropertyView _setTransSortPropertyView;
        private ISetTransSortPropertyService _setTransSortPropertyService;
        public IOperateService _operationService;

        /// <summary>
        /// 定义组件级presenter变量
        /// </summary>
        private ISetTransSortPresenter _setTransSortPresenter;
        private ITransDetailPresenter _transDetailPresenter;

        /// <summary>
        /// Copies the current ToolCode into both services and gives the view this presenter as its
        /// back-reference.
        /// </summary>
        public SetTransSortPropertyPresenter(ISetTransSortPropertyView setTransSortPropertyView, ISetTransSortPropertyService setTransSortPropertyService, IOperateService operationService)
        {
            _operationService = operationService;
            _operationService.ToolCode = ToolCode;
            _setTransSortPropertyView = setTransSortPropertyView;
            _setTransSortPropertyView.Presenter = this;
            _setTransSortPropertyService = setTransSortPropertyService;
            _setTransSortPropertyService.ToolCode = ToolCode;
            // Both handlers are attached here, before any Start call, so progress and completion
            // raised during StartTrans reach the view.
            _setTransSortPropertyService.TransSortPropertyChangedEvent += new TransSortPropertyChangedEvent(_setTransSortPropertyService_TransSortPropertyChangedEvent);
            _setTransSortPropertyService.TransSortPropertyEndEvent += new TransSortPropertyEndEvent(_setTransSortPropertyService_TransSortPropertyEndEvent);

            this.RegisterService(_setTransSortPropertyService);

        }


        /// <summary>
        /// 获取或设置工具栏中名称为“转换类目弹出页”组件的presenter
        /// </summary>
        public ISetTransSortPresenter SetTransSortPresenter
        {
            get
            {
                // Resolved on first read through ObjectGetter and given this tool's code; an
                // instance supplied through the setter is returned as it is, without its ToolCode
                // being set.
                if (_setTransSortPresenter == null)
                {
                    _setTransSortPresenter = ObjectGetter.GetPresenter<ISetTransSortPresenter>();
                    _setTransSortPresenter.ToolCode = ToolCode;
                }
                return _setTransSortPresenter;
            }
            set
            {
                _setTransSortPresenter = value;
            }
        }

        /// <summary>
        /// 获取或设置工具栏中名称为“查看商品”组件的presenter
        /// </summary>
        public ITransDetailPresenter TransDetailPresenter
        {
            get
            {
                if (_transDetailPresenter == null)
                {
                    _transDetailPresenter = ObjectGetter.GetPresenter<ITransDetailPresenter>();
                    _transDetailPresenter.ToolCode = ToolCode;
                }
                return _transDetailPresenter;
            }
            set
            {
                _transDetailPresenter = value;
            }
        }

        /// <summary>
        /// Completion handler: the service's final entity list goes straight to the view's result
        /// display.
        /// </summary>
        void _setTransSortPropertyService_TransSortPropertyEndEvent(List<TransSortPropertyViewEntity> viewEntityList)
        {
            _setTransSortPropertyView.ShowResultView(viewEntityList);
        }

        /// <summary>
        /// Progress handler: the maximum, the current count and both text lines are passed to the
        /// view unchanged.
        /// </summary>
        void _setTransSortPropertyService_TransSortPropertyChangedEvent(int maxValue, int currentValue, string currentProgressInfo, string taskInfo)
        {
            _setTransSortPropertyView.SetCurrentProgress(maxValue, currentValue, currentProgressInfo, taskInfo);
        }

        #region ISetTransSortPropertyPresenter 成员
        /// <summary>
        /// 获取“转换类目(确定转换类目弹出页)属性展示”展示视图
        /// </summary>
        public System.Windows.Forms.UserControl SetTransSortPropertyView
        {
            get
            {
                return _setTransSortPropertyView as UserControl;
            }
        }

        /// <summary>
        /// 开始转换类目
        /// </summary>
        public void Start()
        {
            // The view is shown and its progress reset before StartTrans, so the first progress
            // event finds a ready display.
            _setTransSortPropertyView.ShowView();
            // Progress starts at 0 out of a maximum of 1 until the service reports real counts.
            _setTransSortPropertyView.InitialProgressView("正在转换类目属性，请稍候...", 1, 0);
            _setTransSortPropertyService.StartTrans();
        }

        /// <summary>
        /// 点击“下一步”
        /// </summary>
        public void OnNext(List<TransSortPropertyViewEntity> viewEntityList)
        {
            //转换类目中上传数据属性的对应关系
            Dictionary<string, IList<string>> userPropertyDicDescriptionDic = new Dictionary<string, IList<string>>();
            // Entities whose mapping dictionary is null or empty are skipped.
            foreach (TransSortPropertyViewEntity entity in viewEntityList)
            {
                if (entity.UploadDicTarProAndSouPro!=null && entity.UploadDicTarProAndSouPro.Count > 0)
                {
                    foreach (KeyValuePair<Sys_sysProperty, Sys_sysProperty> kvp in entity.UploadDicTarProAndSouPro)
                    {
                        // Keyed by the key property's Name, and the value property's Name is
                        // appended. Example: one entity maps Color to Colour and another maps
                        // Color to Shade; the result is Color -> [Colour, Shade]. Repeated value
                        // names are kept.
                        if (!userPropertyDicDescriptionDic.ContainsKey(kvp.Key.Name))
                        {
                            userPropertyDicDescriptionDic[kvp.Key.Name] = new List<string>();
                        }
                        userPropertyDicDescriptionDic[kvp.Key.Name].Add(kvp.Value.Name);
                    }
                }
            }
            // The mapping is saved even when it is empty, and it is saved before the detail step
            // starts.
            ToolServer.ProductData.SaveUserPropertyNameRel(userPropertyDicDescriptionDic);            
            this.TransDetailPresenter.Start();
        }
        /// <summary>
        /// 点击“上一步”
        /// </summary>
        public void OnBeforeStep()
        {
            this.SetTransSortPresenter.Start();
        }

        /// <summary>
        /// 点击“重新开始”
        /// </summary>
        public void OnReStart()
        {
            // If no ToolOperate is found for this ToolCode, the click does nothing.
            ToolOperate ope = ToolInfo.GetToolOperate(ToolCode);
            if (ope != null)
            {
                ope.ReStart();
            }              
        }
        #endregion
    }
}
