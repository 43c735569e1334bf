// Stand-in for the maker's library BLSoft (also referenced as MineRia): replaces its
// SingleApplication, which lets one copy of a program run at a time.
using System.Threading;
using System.Windows.Forms;

namespace BLSoft
{
    public static class SingleApplication
    {
        /// <summary>
        /// Runs the form unless another copy of the program (same product name) holds the mutex.
        /// </summary>
        public static void Run(Form form)
        {
            bool createdNew;
            using (Mutex mutex = new Mutex(true, "BLSoft.SingleApplication." + Application.ProductName, out createdNew))
            {
                if (!createdNew)
                {
                    return;
                }
                Application.Run(form);
                mutex.ReleaseMutex();
            }
        }
    }
}
