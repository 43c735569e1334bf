/*
 * Sets up Windows Forms rendering, then runs a new FormMDI through BLSoft.SingleApplication.Run.
 */
using System;
using System.Windows.Forms;

namespace BelmeVex
{
    static class Program
    {
        [STAThread]
        static void Main()
        {

            Application.EnableVisualStyles();

            // This must run before any window is created, so it stays ahead of the FormMDI
            // construction.
            Application.SetCompatibleTextRenderingDefault(false);
            BLSoft.SingleApplication.Run(new FormMDI());
        }
    }
}
