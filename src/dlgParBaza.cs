using System;
using System.Windows.Forms;

namespace Ixvanix
{
    // Waits for the parameters issue.
    public class dlgParBaza : Form
    {
        public dlgParBaza(string par_tag, object par_obiekt) { throw new NotImplementedException(); }
    }
}
