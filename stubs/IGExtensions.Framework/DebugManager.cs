// Stand-in for IGExtensions.Framework.DebugManager: writes traces and timings to System.Diagnostics.Trace.
using System.Collections.Generic;
using System.Diagnostics;

namespace IGExtensions.Framework
{
    public static class DebugManager
    {
        private static readonly Dictionary<string, Stopwatch> Timers = new Dictionary<string, Stopwatch>();

        public static void LogTrace(string message)
        {
            Trace.WriteLine(message);
        }

        public static void LogError(string message)
        {
            Trace.TraceError(message);
        }

        /// <summary>
        /// The first call with a label starts its timer; the second logs the time between and ends it.
        /// </summary>
        public static void Time(string label)
        {
            lock (Timers)
            {
                Stopwatch timer;
                if (Timers.Remove(label, out timer))
                {
                    LogTrace(label + ": " + timer.ElapsedMilliseconds + " ms");
                }
                else
                {
                    Timers[label] = Stopwatch.StartNew();
                }
            }
        }
    }
}
