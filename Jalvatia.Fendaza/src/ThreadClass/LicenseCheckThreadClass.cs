using Jalvatia.License;
using System.Timers;

namespace Jalvatia.Fendaza.ThreadClass
{
    /// <summary>
    /// Periodic licence check of the running application: the timer raises Elapsed, and the form's
    /// handler calls TimerElapsedLicenseChecker, which runs again the three start-up checks.
    /// </summary>
    public class LicenseCheckThreadClass
    {
        // One check an hour.
        private const double CHECK_INTERVAL_MS = 60 * 60 * 1000;

        public System.Timers.Timer timer;

        public void AuthCheckTimer()
        {
            timer = new System.Timers.Timer(CHECK_INTERVAL_MS);
            timer.AutoReset = true;
            timer.Start();
        }

        /// <summary>
        /// True while any of the dongle, the local key file or the licence server still grants a
        /// licence.
        /// </summary>
        public bool TimerElapsedLicenseChecker()
        {
            return USBDongleLicense.LicenseCheck()
                || JalvatiaAutorization.LicenseCheck()
                || JalvatiaServerAuth.LicenseCheck();
        }
    }
}
