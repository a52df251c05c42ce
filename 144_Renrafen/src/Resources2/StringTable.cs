using System.Globalization;

namespace Resources2
{
    /// <summary>
    /// The string table behind the hidden strings. The texts are not in the code: each id stands
    /// for its own decimal text.
    /// </summary>
    internal static class StringTable
    {
        /// <summary>
        /// Returns the text of the given id, that is the id written in decimal ("23060").
        /// </summary>
        public static string GetText2(int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }
    }
}
