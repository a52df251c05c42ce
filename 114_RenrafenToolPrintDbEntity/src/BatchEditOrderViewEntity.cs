namespace Renrafen.Tool.Print.DbEntity
{
    /// <summary>
    /// 批量设置作业的设置改变状态
    /// </summary>
    public enum EditStateEnum
    { 
        /// <summary>
        /// The explicit values 0, 1 and 2 are stated, so code that stores or compares these numbers
        /// keeps working if the names are reordered.
        /// </summary>
        None=0,//没有设置
        Success=1,//作业成功
        /// <summary>
        /// A default-constructed view entity starts at None, since None is 0.
        /// </summary>
        Fail=2,//作业失败
        // 调用方所用的同值名称：未设置（黑色）、已修改（蓝色）、出错（红色）
        Old = None, UnCheck = None, NoEdit = None, NotChanged = None,
        Edit = Success, Checking = Success, BeforeEdit = Success, Changed = Success,
        UnPass = Fail, DuringEdit = Fail, ErrorToChange = Fail
    }

    /// <summary>
    /// 订单批量作业实体
    /// </summary>
    public class BatchEditOrderViewEntity
    {
        /// <summary>
        /// 订单ID
        /// </summary>
        public int OrderId { get; set; }

        /// <summary>
        /// 收件地址
        /// </summary>
        public string ReAddress { get; set; }

        /// <summary>
        /// 寄件人名称
        /// </summary>
        public string SendName { get; set; }

        /// <summary>
        /// 修改过的寄件人名称
        /// </summary>
        public string EditedSendName { get; set; }

        /// <summary>
        /// 备注留言
        /// </summary>
        public string NoteAndMessage { get; set; }

        /// <summary>
        /// 修改过的备注留言
        /// </summary>
        public string EditedNoteAndMessage { get; set; }

        /// <summary>
        /// 模板名称
        /// </summary>
        public string Template { get; set; }

        /// <summary>
        /// 修改过的模板名称
        /// </summary>
        public string EditedTemplate { get; set; }

        /// <summary>
        /// Dcad代码
        /// </summary>
        public string CadCode { get; set; }

        /// <summary>
        /// 修改过的Dcad代码
        /// </summary>
        public string EditedCadCode { get; set; }

        /// <summary>
        /// 编辑修改的状态
        /// </summary>
        public EditStateEnum EditState { get; set; }
    }
}
