/*
 * A BaseField built with a key and value that adds nothing to its base.
 */
namespace Renrafen.ApiClient
{
    public class StringField:BaseField
    {
        public StringField(string key,string value):base(key,value)
        {

        }
    }
}
