using System.Reflection;
using System.Windows.Forms;

namespace Ixvanix
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// Włącza lub wyłącza podwójne buforowanie kontrolki (właściwość chroniona), aby duża
        /// tabela nie migała przy przewijaniu.
        /// </summary>
        public static void DoubleBuffered(this Control par_kontrolka, bool par_wlacz)
        {
            PropertyInfo pi = typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);
            pi.SetValue(par_kontrolka, par_wlacz, null);
        }
    }
}
