/*
 * Starts the one-window program: reads preferences and the saved instance list, fits the window to
 * the first saved instance or to a new one named Instance1, runs it, then writes the list and the
 * preferences back.
 */
using System;
using System.Windows.Forms;
using BLSoft;

namespace BelraFen
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();

            Application.SetCompatibleTextRenderingDefault(false);

            Globals.ReadInitPreferences();
            // An empty list stands in when Deserialize gives null, so the Count check below never
            // meets null.
            Globals.instances = XmlHelper.Deserialize<AppInstanceList>(Globals.instancesFile) ?? new AppInstanceList();

            FormMain frm = new FormMain();
            // Only the first saved instance is applied to the window.
            if (Globals.instances.Count > 0)
            {
                frm.Settings(Globals.instances[0]);
                frm.instance = Globals.instances[0].InstanceName;
            }
            else
            {
                frm.instance = "Instance1";
                Globals.instances.Add(frm.GetInstance());
            }

            // Closing the only window ends the program: the list is emptied and FormMain_FormClosed
            // adds the window's instance back before the file is written.
            Globals.exit = true;
            frm.FormClosing += delegate { Globals.instances.Clear(); };
            SingleApplication.Run(frm);

            XmlHelper.Serialize(Globals.instances, Globals.instancesFile, true);
            Globals.WriteInitPreferences();
        }
    }
}
