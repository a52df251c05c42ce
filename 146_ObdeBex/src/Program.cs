namespace ObdeBex
{
    class Program
    {
        /// <summary>
        /// Empty entry point: running this assembly does no work.
        /// </summary>
        static void Main(string[] args)
        {
        }
    }
}
