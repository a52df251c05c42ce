namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 上传步骤（sys_uploadStep）
    /// </summary>
    public class UploadStep : BaseStep
    {
    }
}
