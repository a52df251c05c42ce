/*
 * Declares an empty class whose only member is a parameterless constructor that does nothing.
 */
namespace Renrafen.Tool.Snatch.DbEntity
{
    public class Operate
    {
        public Operate()
        {

        }
    }
}
