using System;
using System.Windows.Forms;

namespace Ixvanix
{
    static class Program
    {
        /// <summary>
        /// Start programu: odczyt zapisanego połączenia z bazą, potem okno główne.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            ParBaza.OdczytStart();
            Application.Run(new karDOKUM());
        }
    }
}
