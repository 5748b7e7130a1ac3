using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Ixvanix
{
    /// <summary>
    /// Funkcje systemowe: obsługa błędów, tekst do SQL, listy filtrów, wygląd tabel, poczta i pliki.
    /// </summary>
    class FunSys
    {
        public static void ErrorHandler(Exception par_blad, string par_opis, string par_szczegoly)
        {
            using (frmError okno = new frmError(par_blad, par_opis, par_szczegoly))
            {
                okno.ShowDialog();
            }
        }

        // tekst w apostrofach SQL: apostrof podwojony
        public static string SqlText(string par_tekst)
        {
            return (par_tekst ?? "").Replace("'", "''");
        }

        /// <summary>
        /// A number as SQL text with a dot ("1 234,50" in the current culture gives 1234.50); an
        /// empty or unreadable value gives par_null.
        /// </summary>
        public static string PodstawNullNumber(object par_wartosc, string par_null)
        {
            if (par_wartosc == null || par_wartosc is DBNull) return par_null;
            if (par_wartosc is decimal) return ((decimal)par_wartosc).ToString(CultureInfo.InvariantCulture);
            string tekst = par_wartosc.ToString().Replace(" ", "").Replace("\u00a0", "");
            decimal liczba;
            if (tekst.Length == 0 || !decimal.TryParse(tekst, NumberStyles.Number, CultureInfo.CurrentCulture, out liczba)) return par_null;
            return liczba.ToString(CultureInfo.InvariantCulture);
        }

        // "True"/"1" daje 1, "False"/"0" daje 0, pusty tekst par_null
        public static string PodstawNullBool(string par_wartosc, string par_null)
        {
            if (par_wartosc == "1" || string.Equals(par_wartosc, "True", StringComparison.OrdinalIgnoreCase)) return "1";
            if (par_wartosc == "0" || string.Equals(par_wartosc, "False", StringComparison.OrdinalIgnoreCase)) return "0";
            return par_null;
        }

        /// <summary>
        /// Adds one item (header, column name) for each visible column in display order, except
        /// the columns listed in par_bez; par_dodatkowe adds ready conditions "#opis|warunek;...".
        /// </summary>
        public static void ComboFiltrPopulate(ToolStripComboBox par_cmb, DataGridView par_grid, string par_bez, string par_dodatkowe)
        {
            string bez = "," + par_bez + ",";
            for (int i = 0; i < par_grid.Columns.Count; i++)
            {
                foreach (DataGridViewColumn kol in par_grid.Columns)
                {
                    if (kol.DisplayIndex == i && kol.Visible && bez.IndexOf("," + kol.Name + ",") < 0)
                    {
                        par_cmb.Items.Add(new CmbItmStr(kol.HeaderText, kol.DataPropertyName.Length > 0 ? kol.DataPropertyName : kol.Name));
                    }
                }
            }
            foreach (string pozycja in par_dodatkowe.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] czesci = pozycja.Split('|');
                par_cmb.Items.Add(new CmbItmStr(czesci[0], czesci.Length > 1 ? czesci[1] : czesci[0]));
            }
        }

        // szerokość listy rozwijanej wg najdłuższej pozycji
        public static void ComboBoxWidth(ToolStripComboBox par_cmb)
        {
            int szer = par_cmb.Width;
            foreach (object pozycja in par_cmb.Items)
            {
                szer = Math.Max(szer, TextRenderer.MeasureText(pozycja.ToString(), par_cmb.Font).Width + SystemInformation.VerticalScrollBarWidth);
            }
            par_cmb.DropDownWidth = szer;
        }

        /// <summary>
        /// "1" stores the order and width of each column under the window's name; "0" drops them,
        /// so the standard layout comes back.
        /// </summary>
        public static void WygladGridZapisz(string par_okno, DataGridView par_grid, string par_opcja)
        {
            string podklucz = @"Wyglad\" + par_okno + " " + par_grid.Name;
            FunReg.ProgSubKeyDelete(podklucz);
            if (par_opcja == "1")
            {
                foreach (DataGridViewColumn kol in par_grid.Columns)
                {
                    FunReg.ProgSubKeySave(podklucz, kol.Name, kol.DisplayIndex + ";" + kol.Width);
                }
            }
            ParProg.WygladKartotekaUstaw = par_opcja == "1";
        }

        // false, gdy wygląd nie był zapisany
        public static bool WygladGridOdczyt(string par_okno, DataGridView par_grid)
        {
            string podklucz = @"Wyglad\" + par_okno + " " + par_grid.Name;
            bool jest = false;
            // kolumny przenoszone kolejno na koniec, od najmniejszego zapisanego indeksu: przypisanie
            // DisplayIndex przesuwa inne kolumny, a Mono układa równe indeksy dowolnie, więc tam
            // koniec to indeks spoza zakresu
            SortedList<int, DataGridViewColumn> kolejnosc = new SortedList<int, DataGridViewColumn>();
            foreach (DataGridViewColumn kol in par_grid.Columns)
            {
                string[] wartosc = FunReg.ProgSubKeyRead(podklucz, kol.Name, "").Split(';');
                int indeks, szer;
                if (wartosc.Length == 2 && int.TryParse(wartosc[0], out indeks) && int.TryParse(wartosc[1], out szer))
                {
                    if (indeks < par_grid.Columns.Count) kolejnosc[indeks] = kol;
                    kol.Width = szer;
                    jest = true;
                }
            }
            int koniec = par_grid.Columns.Count - (Type.GetType("Mono.Runtime") != null ? 0 : 1);
            foreach (DataGridViewColumn kol in kolejnosc.Values) kol.DisplayIndex = koniec;
            ParProg.WygladKartotekaUstaw = jest;
            return jest;
        }

        // wartości kolumny z zaznaczonych wierszy, rozdzielone przecinkami
        public static string KartotekaSelectedRows(DataGridView par_grid, string par_kolumna)
        {
            StringBuilder lista = new StringBuilder();
            for (int i = par_grid.SelectedRows.Count - 1; i >= 0; i--)
            {
                if (lista.Length > 0) lista.Append(",");
                lista.Append(Convert.ToString(par_grid.SelectedRows[i].Cells[par_kolumna].Value, CultureInfo.InvariantCulture));
            }
            return lista.ToString();
        }

        [DllImport("user32.dll", EntryPoint = "LockWindowUpdate")]
        private static extern bool LockWindowUpdateWin32(IntPtr hWndLock);

        // blokada odrysowania okna; bez user32 (Mono) nic nie robi
        public static bool LockWindowUpdate(IntPtr hWndLock)
        {
            try
            {
                return LockWindowUpdateWin32(hWndLock);
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                return false;
            }
        }

        // nowa wiadomość w programie pocztowym (link mailto:)
        public static void EMailOtworzNowy(string par_adres, string par_temat, string par_tresc, string[] par_zalaczniki)
        {
            string link = "mailto:" + par_adres + "?subject=" + Uri.EscapeDataString(par_temat) + "&body=" + Uri.EscapeDataString(par_tresc);
            PlikOtworz(link);
        }

        /// <summary>
        /// Opens a file or link with the system's program; under Mono, which cannot start a
        /// document itself, through xdg-open.
        /// </summary>
        public static void PlikOtworz(string par_plik)
        {
            if (Type.GetType("Mono.Runtime") != null)
            {
                // ścieżka z "\" (np. Pomoc\plik.pdf) jak pod Windows: dla programu zewnętrznego "/"
                par_plik = par_plik.Replace('\\', '/');
                Process.Start(new ProcessStartInfo("xdg-open", "\"" + par_plik.Replace("\"", "\\\"") + "\"") { UseShellExecute = false });
            }
            else
            {
                Process.Start(par_plik);
            }
        }
    }
}
