using System;

namespace Shared.Utils
{
    /// <summary>
    /// The game's log: every line goes to the standard output.
    /// </summary>
    public static class Log
    {
        public static void WriteLine(string message)
        {
            Console.WriteLine(message);
        }
    }
}
