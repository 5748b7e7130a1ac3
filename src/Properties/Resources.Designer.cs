namespace Ixvanix.Properties {
    // Obrazy programu: jedna właściwość na każdą nazwę, którą czyta karDOKUM.Designer.cs.
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null) {
                    resourceMan = new global::System.Resources.ResourceManager("Ixvanix.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap bazaopen {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("bazaopen", resourceCulture); }
        }

        internal static System.Drawing.Bitmap bazanowa {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("bazanowa", resourceCulture); }
        }

        internal static System.Drawing.Bitmap baza {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("baza", resourceCulture); }
        }

        internal static System.Drawing.Bitmap drukuj {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("drukuj", resourceCulture); }
        }

        internal static System.Drawing.Bitmap zamknij {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("zamknij", resourceCulture); }
        }

        internal static System.Drawing.Bitmap cofnij {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("cofnij", resourceCulture); }
        }

        internal static System.Drawing.Bitmap przywroc {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("przywroc", resourceCulture); }
        }

        internal static System.Drawing.Bitmap wytnij {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("wytnij", resourceCulture); }
        }

        internal static System.Drawing.Bitmap kopiuj {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("kopiuj", resourceCulture); }
        }

        internal static System.Drawing.Bitmap wklej {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("wklej", resourceCulture); }
        }

        internal static System.Drawing.Bitmap zaznacz {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("zaznacz", resourceCulture); }
        }

        internal static System.Drawing.Bitmap parametry {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("parametry", resourceCulture); }
        }

        internal static System.Drawing.Bitmap parbazy {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("parbazy", resourceCulture); }
        }

        internal static System.Drawing.Bitmap aktualizuj {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("aktualizuj", resourceCulture); }
        }

        internal static System.Drawing.Bitmap pomoc {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pomoc", resourceCulture); }
        }

        internal static System.Drawing.Bitmap pdf {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pdf", resourceCulture); }
        }

        internal static System.Drawing.Bitmap pytanie {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pytanie", resourceCulture); }
        }

        internal static System.Drawing.Bitmap wszystkie {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("wszystkie", resourceCulture); }
        }

        internal static System.Drawing.Bitmap oprogramie {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("oprogramie", resourceCulture); }
        }

        internal static System.Drawing.Bitmap usun {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("usun", resourceCulture); }
        }

        internal static System.Drawing.Bitmap edycja {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("edycja", resourceCulture); }
        }

        internal static System.Drawing.Bitmap podglad {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("podglad", resourceCulture); }
        }

        internal static System.Drawing.Bitmap dodaj {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("dodaj", resourceCulture); }
        }

        internal static System.Drawing.Bitmap dalej {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("dalej", resourceCulture); }
        }

        internal static System.Drawing.Bitmap suma {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("suma", resourceCulture); }
        }

        internal static System.Drawing.Bitmap odswiez {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("odswiez", resourceCulture); }
        }

        internal static System.Drawing.Bitmap zapisz_wyglad {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("zapisz_wyglad", resourceCulture); }
        }

        internal static System.Drawing.Bitmap ukryj {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ukryj", resourceCulture); }
        }

        internal static System.Drawing.Bitmap filtr {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("filtr", resourceCulture); }
        }

        internal static System.Drawing.Bitmap wstaw {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("wstaw", resourceCulture); }
        }

        internal static System.Drawing.Bitmap gora {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("gora", resourceCulture); }
        }

        internal static System.Drawing.Bitmap dol {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("dol", resourceCulture); }
        }
    }
}
