// Stand-in for the Slf logging library, which no registry serves: the logger writes each line to the console.
using System;

namespace Slf
{
    public interface ILogger
    {
        void Info(string message);
    }

    public static class LoggerService
    {
        public static ILogger GetLogger()
        {
            return new ConsoleLogger();
        }

        class ConsoleLogger : ILogger
        {
            public void Info(string message)
            {
                Console.WriteLine(message);
            }
        }
    }
}
