using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.UploadMoGuJie.IPresenter
{
    /// <summary>
    /// MGJUploadResultPresenter 的接口（成员取自实现类）
    /// </summary>
    public interface IMGJUploadResultPresenter : IPresenterBase
    {
        /// <summary>
        /// 开始上传
        /// </summary>
        void Start();

        /// <summary>
        /// 重新上传
        /// </summary>
        void ReUpLoadStart();

        /// <summary>
        /// 开始上传
        /// </summary>
        void NewStart(List<int> itemIdList,bool isCloseFlag);

        /// <summary>
        /// 开始上传
        /// </summary>
        void Start(List<int> itemIdList);

        /// <summary>
        /// 初始化上传任务详细信息
        /// </summary>
        void InsertUploadTaskDetail();

        /// <summary>
        /// 初始化上传任务详细信息
        /// </summary>
        void InsertUploadTaskDetail(Dictionary<int, Dictionary<int, string>> chkItemResultList);

        /// <summary>
        /// 显示消息
        /// </summary>
        void ShowMsg(int successCount, int failCount);

        /// <summary>
        /// 上传记录-方法
        /// </summary>
        /// <returns></returns>
        IList<Sp_uploadTaskDetail> GetAllUploadTaskDetailList(string serchName,int state);

        /// <summary>
        /// 上传记录-方法
        /// </summary>
        /// <returns></returns>
        IList<Sp_uploadTaskDetail> GetAllUploadTaskDetailList();

        /// <summary>
        /// 重启
        /// </summary>
        void OnRestart();

        /// <summary>
        /// 修改上传任务详细
        /// </summary>
        void UpdateUploadTaskDetail(UploadTaskDetail uploadTaskDetail);

        /// <summary>
        /// 获取上传任务详细列表
        /// </summary>
        IList<UploadTaskDetail> GetUploadTaskDetailList();

        /// <summary>
        /// 根据uploadTaskDetailList获取spPicList
        /// </summary>
        IList<Sp_pictures> GetSpPicListByItemId(IList<int> itemIdList);

        /// <summary>
        /// 上传完毕后，跳结果页
        /// </summary>
        void ResultStart();
    }
}
