// Stand-in for the maker's library BLSoft (also referenced as MineRia): replaces its Utilities class.
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace BLSoft
{
    public static class Utilities
    {
        /// <summary>
        /// The folder above Application.CommonAppDataPath (which ends in the version), created.
        /// </summary>
        public static string BaseCommonAppPath()
        {
            return Directory.CreateDirectory(Application.CommonAppDataPath).Parent.FullName;
        }

        /// <summary>
        /// The number with its English ordinal suffix: 1st, 2nd, 3rd, 4th, 11th, 12th, 13th, 21st.
        /// </summary>
        public static string ThIt(int number)
        {
            string suffix = "th";
            if (number % 100 < 11 || number % 100 > 13)
            {
                switch (number % 10)
                {
                    case 1: suffix = "st"; break;
                    case 2: suffix = "nd"; break;
                    case 3: suffix = "rd"; break;
                }
            }
            return number + suffix;
        }

        public static void StartProcessContactUs()
        {
            Process.Start("http://northwindmedia.example/Company/Contact-Us");
        }

        public static void StartProcessSupport()
        {
            Process.Start("http://support.northwindmedia.example");
        }

        public static void ShowAbout()
        {
            using (FormAbout form = new FormAbout())
            {
                form.ShowDialog();
            }
        }
    }
}
