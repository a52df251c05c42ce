namespace Renrafen.ToolBox.Tool.CloudSnatch
{
    /// <summary>
    /// One item of a shop's list page, as a snatcher finds it; the toolbox sends the list to the
    /// cloud snatch service as JSON, which the tools read back as CommOperate's ProductInfo (the
    /// same members).
    /// </summary>
    public class ProductInfo
    {
        public string Url { get; set; }

        public string Name { get; set; }

        public string ImageUrl { get; set; }

        public string ItemCode { get; set; }

        public int SysId { get; set; }
    }
}
