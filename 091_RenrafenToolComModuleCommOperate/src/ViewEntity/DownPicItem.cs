/*
 * Plain holder pairing an integer Id with string Content; no logic.
 */
namespace Renrafen.Tool.ComModule.CommOperate.ViewEntity
{
    public class DownPicItem
    {
        public int Id { get; set; }
        public string Content { get; set; }
    }
}
