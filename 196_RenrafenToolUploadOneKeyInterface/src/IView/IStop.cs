namespace Renrafen.Tool.UploadOneKey.IView
{
    /// <summary>
    /// 关闭工具时需要停止正在进行的操作的页面
    /// </summary>
    public interface IStop
    {
        /// <summary>
        /// 停止当前操作
        /// </summary>
        void Stop();
    }
}
