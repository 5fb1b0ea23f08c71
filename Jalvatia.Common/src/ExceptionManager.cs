using System;
using log4net;

namespace Jalvatia.Common
{
    /// <summary>
    /// Single sink for the messages and exceptions of every layer, written through log4net.
    /// isError marks exceptions and repeated failures (logged as errors); other messages are
    /// logged as information.
    /// </summary>
    public class ExceptionManager
    {
        private static readonly ExceptionManager instance = new ExceptionManager();
        private static readonly ILog log = LogManager.GetLogger(typeof(ExceptionManager));

        public static ExceptionManager Instance { get { return instance; } }

        public void Add(string className, string methodName, string target, string message, bool isError)
        {
            string text = string.Format("[{0}.{1}] {2} : {3}", className, methodName, target, message);
            if (isError) log.Error(text);
            else log.Info(text);
        }

        public void Add(string className, string methodName, string target, Exception ex, bool isError)
        {
            Add(className, methodName, target, ex.ToString(), isError);
        }

        public void Add(string className, string methodName, string target, string message)
        {
            Add(className, methodName, target, message, true);
        }
    }
}
