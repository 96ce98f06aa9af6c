/*
 * Starts the app through SingleInstanceManager on an STA thread while holding a named mutex that
 * is created during static initialization.
 */
using System.Threading;
using Welberex.ElroLio;

namespace ValleLor
{
    public class EntryPoint
    {
        private static bool s_bMutexAcquired;
        /// <summary>
        /// Asking for initial ownership sets s_bMutexAcquired only if this process actually got the
        /// mutex, and the flag is assigned before Main reads it.
        /// </summary>
        private static readonly Mutex s_mutex = new Mutex(true, "ValleLor", out s_bMutexAcquired);

        [System.STAThread]
        public static void Main(string[] args)
        {
            // Instantiate an instance of the SingleInstanceManager.
            SingleInstanceManager manager = new SingleInstanceManager();

            // Run the manager.
            manager.Run(args);

            // If the mutex has been acquired, release it for others.
            if (s_bMutexAcquired)
            {
                // ReleaseMutex throws when the caller does not own the mutex, so ownership is
                // checked first.
                s_mutex.ReleaseMutex();
            }
        }
    }
}
