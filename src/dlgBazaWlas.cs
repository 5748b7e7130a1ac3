using System;
using System.Windows.Forms;

namespace Ixvanix
{
    // Waits for its issue.
    public class dlgBazaWlas : Form
    {
        public dlgBazaWlas() { throw new NotImplementedException(); }
    }
}
