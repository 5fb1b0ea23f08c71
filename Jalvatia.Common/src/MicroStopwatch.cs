using System.Diagnostics;

namespace Jalvatia.Common
{
    /// <summary>
    /// Stopwatch with microsecond readings and a busy wait for pauses too short for Sleep.
    /// </summary>
    public class MicroStopwatch : Stopwatch
    {
        private readonly double microSecPerTick = 1000000D / Frequency;

        public long ElapsedMicroseconds { get { return (long)(ElapsedTicks * microSecPerTick); } }

        public void WaitMicroseconds(int microseconds)
        {
            long start = Stopwatch.GetTimestamp();
            while ((Stopwatch.GetTimestamp() - start) * microSecPerTick < microseconds) { }
        }
    }
}
