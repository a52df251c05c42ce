/*
 * Fixed numeric codes for the kind of input control a value is entered through.
 */
namespace Renrafen.Tool.ComModule.Upload.ViewEntity
{
    public enum ValueTypeEnum
    {
        //下拉
        Select = 0,
        //单选或多选框
        Checkbox = 1,
        //输入文本
        Input = 2,
        //上传文件
        FileInput = 3
    }
}
