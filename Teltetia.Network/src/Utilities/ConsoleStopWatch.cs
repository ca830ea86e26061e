using System;

namespace Teltetia.Network.Utilities
{
    using System.Diagnostics;
    /// <summary>
    /// A very small class that just wraps .NET's stop watch class so that we don't
    /// have to do all this doing of the like in a bunch of places in the code where
    /// it's useful for me to see how much time I am actually taking to do 
    /// insensible tasks.
    /// </summary>
    public class ConsoleStopWatch
    {
        Stopwatch stopWatch;

        /// <summary>
        /// By default, it creates a stop watch, and starts it (since that's the whole
        /// point of putting this stopwatch in place).
        /// </summary>
        /// <param name="start">If true, invokes Start() immediately.</param>
        public ConsoleStopWatch(bool start = true)
        {
            stopWatch = new Stopwatch();
            if (start)
            {
                stopWatch.Start();
            }
        }

        /// <summary>
        /// Displays the timer and restarts it, so that the next call to Display() will display
        /// time since this method was called.
        /// </summary>
        /// <param name="message"></param>
        public void DisplayElapsedTimeAndRestart(string message = "")
        {
            DisplayElapsedTime(message);
            // Reset then Start rather than Restart, giving the same effect of timing from this
            // call.
            stopWatch.Reset();
            stopWatch.Start();
        }

        /// <summary>
        /// Displays the elapsed amount of time.
        /// </summary>
        public void DisplayElapsedTime(string message = "")
        {
            Console.WriteLine(
                message +
                "Elapsed " + stopWatch.ElapsedMilliseconds.ToString() + "ms");
        }

        /// <summary>
        /// Basically calls StopWatch.Start().
        /// </summary>
        public void Start()
        {
            stopWatch.Start();
        }

        /// <summary>
        /// Restarts the timer, which is to say it resets it and starts it.
        /// </summary>
        public void Restart()
        {
            stopWatch.Reset();
            stopWatch.Start();
        }
    }
}
