/*
 * Description editing contract: ShowView takes the current description text, the EditComplete
 * event delivers a new description string to subscribers, and OnRemovePics and OnOK are
 * parameterless actions.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QuaveZa.IPresenter
{
    /// <summary>
    /// 描述编辑完成（参数为新描述）
    /// </summary>
    public delegate void EditCompleteEventHandle(string newDesc);

    /// <summary>
    /// 单独的描述编辑窗口
    /// </summary>
    public interface IEditDescPresenter : IPresenterBase
    {
        void ShowView(string desc);

        void OnRemovePics();

        void OnOK();

        event EditCompleteEventHandle EditComplete;
    }
}
