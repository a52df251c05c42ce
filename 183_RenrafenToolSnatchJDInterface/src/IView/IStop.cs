namespace Renrafen.Tool.SnatchJD.IView
{
    /// <summary>
    /// 关闭工具时要停止当前作业的界面
    /// </summary>
    public interface IStop
    {
        /// <summary>
        /// 界面所在的步骤
        /// </summary>
        StepEnum stepEnum { get; }

        /// <summary>
        /// 停止当前作业
        /// </summary>
        void Stop();
    }
}
