/*
 * Plain data holders: a result envelope with Result, Code and Msg strings plus a NewData payload
 * whose four fields are also strings.
 */
namespace Renrafen.Tool.ComModule.CommOperate.ViewEntity
{
    public class TBShieldChkInfoEntity
    {
        public string Result { get; set; }
        public string Code { get; set; }
        public string Msg { get; set; }
        public NewData Data { get; set; }
    }

    public class NewData
    {
        public string Protect_tfs { get; set; }
        public string Owner_id { get; set; }
        public string Flag { get; set; }
        public string Protect_id { get; set; }
    }

  
}
