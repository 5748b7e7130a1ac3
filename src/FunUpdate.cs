using System;

namespace Ixvanix
{
    // Waits for the tools issue.
    class FunUpdate
    {
        public static bool Jest(bool par_komunikat, out string par_wersja, out string par_data) { throw new NotImplementedException(); }
        public static void Wykonaj(string par_wersja, string par_data) { throw new NotImplementedException(); }
    }
}
