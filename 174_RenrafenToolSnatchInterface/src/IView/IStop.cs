namespace Renrafen.Tool.Snatch.IView
{
    /// <summary>
    /// 关闭工具时要停止当前作业的界面
    /// </summary>
    public interface IStop
    {
        /// <summary>
        /// 停止当前作业
        /// </summary>
        void Stop();
    }
}
