namespace Renrafen.Tool.ComModule.Item.Service
{
    /// <summary>
    /// 属性值的录入方式（sys_sysProperty.valueType）
    /// </summary>
    enum ValueType
    {
        //下拉单选
        Select = 0,
        //复选框
        CheckBox = 1,
        //输入文本
        Input = 2
    }
}
