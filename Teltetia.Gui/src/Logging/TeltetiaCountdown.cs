/*
 * Runs a one-shot countdown: Start arms a timer whose period is in milliseconds. When it elapses,
 * the timer stops and CountdownComplete is raised.
 */
using System;
using System.Timers;

namespace Teltetia.Gui.Logging
{
    public class TeltetiaCountdown
	{
		private System.Timers.Timer timer;
		public bool IsRunning
		{
			get { return timer.Enabled; }
		}
        public TeltetiaCountdown(double period)
        {
            timer = new System.Timers.Timer(period);
            timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
        }

        void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Stopping first keeps the auto-resetting timer from firing again and makes IsRunning
            // false before handlers run.
            timer.Stop();
            if (null != CountdownComplete)
            {
                CountdownComplete(this, EventArgs.Empty);
            }
        }

        public event Action<object, EventArgs> CountdownComplete;

        public void Start()
        {
            timer.Start();
        }
    }
}
