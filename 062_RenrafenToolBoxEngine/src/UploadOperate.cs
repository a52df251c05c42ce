namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 上传操作（sys_uploadOperate）
    /// </summary>
    public class UploadOperate : BaseOperate
    {
    }
}
