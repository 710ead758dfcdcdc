/*
 * Writes each debug message to the console, prefixed by its category in brackets.
 */
using System;

namespace Ace.Logging
{
    public class ConsoleLogger : ILogger
    {
        public void Debug(string message, string category)
        {
            Console.WriteLine($"[{category}] {message}");
        }
    }
}
