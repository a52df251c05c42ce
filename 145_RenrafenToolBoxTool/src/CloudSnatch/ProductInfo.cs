namespace Renrafen.ToolBox.Tool.CloudSnatch
{
    /// <summary>
    /// One item of a shop's list page, as a snatcher finds it; the toolbox sends the list to the
    /// cloud snatch service as JSON.
    /// </summary>
    public class ProductInfo
    {
        public string ItemOnlineKey { get; set; }

        public string Name { get; set; }

        public string Price { get; set; }

        public string PicUrl { get; set; }

        public string Url { get; set; }
    }
}
