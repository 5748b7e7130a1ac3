using System;
using System.Windows.Forms;

namespace Ixvanix
{
    // Waits for the printing issue.
    public class dlgDrukuj : Form
    {
        public dlgDrukuj(Form par_okno, ParametryRaportu par_rap) { throw new NotImplementedException(); }
    }
}
