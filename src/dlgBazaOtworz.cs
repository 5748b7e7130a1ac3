using System;
using System.Windows.Forms;

namespace Ixvanix
{
    // Waits for the database issue.
    public class dlgBazaOtworz : Form
    {
        public dlgBazaOtworz(bool par_nowa) { throw new NotImplementedException(); }
    }
}
