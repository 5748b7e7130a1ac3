/*
 * Lays out report pages for both GDI+ printing and PdfSharp, keeping all layout state in static
 * fields that every call shares. RaportReset must run once before the first page, because it
 * builds the styles every other method looks up. On each page, RaportNaglowek resets the page
 * state and RaportStopka then raises the bottom limit above the footer, so both must come before
 * the elements. Each element call receives the previous call's result as par_dalej and returns
 * false once the page is full, so one failure skips the rest of the page. Every placement goes
 * through Miesci, which records the element where the next page resumes.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using PdfSharp.Drawing;

namespace Ixvanix
{
    /// <summary>
    /// Rysowanie raportów FunRapPrg: wiersze siatki parametrów, nagłówek i stopka strony, teksty,
    /// podpisy i tabele. Współrzędne w setnych cala, jak w PrintPageEventArgs; z gfx (PdfSharp)
    /// rysuje na stronie PDF, bez niego na e.Graphics.
    /// Strony: każda rysuje raport od początku; elementy z lp > 0 wydrukowane na wcześniejszych
    /// stronach są pomijane, elementy z lp = 0 (tytuły, odstępy) są na każdej stronie. Element,
    /// który się nie mieści, kończy stronę (wynik false) i od niego zaczyna się następna.
    /// </summary>
    public static class FunRapSys
    {
        // bieżąca pozycja w pionie
        public static int wsp_y;

        /// <summary>
        /// Padding in hundredths of an inch, used between text and frames and around rules and
        /// lines.
        /// </summary>
        private const int MARG = 3;
        /// <summary>
        /// Checks whether the Mono runtime type exists; only Tekst uses this, to correct text scale
        /// on printers.
        /// </summary>
        private static readonly bool mono = Type.GetType("Mono.Runtime") != null;

        /// <summary>
        /// Kept between pages; RaportReset sets it to 1, and Miesci moves it when an element
        /// overflows. For example, if page 1 fits elements 1 to 12 and 13 fails, it becomes 13, and
        /// page 2 skips 1 to 12.
        /// </summary>
        private static int lp_od = 1;       // pierwszy element jeszcze nie wydrukowany
        private static int lp_nast = 1;     // element po ostatnim wydrukowanym
        /// <summary>
        /// Lets the first numbered element on a page print even when it is too tall, so an
        /// oversized element cannot push itself onto every following page.
        /// </summary>
        private static bool pusta;          // na stronie nie ma jeszcze elementu z lp
        private static bool pelna;          // element się nie zmieścił, reszta na następnej stronie
        private static int dol;             // dolna granica treści (nad stopką)
        private static Rectangle obszar;    // marginesy strony
        private static int wiersz;          // numer wiersza tabeli (LiczLp)

        /// <summary>
        /// The first four fields come from TabKolAdd; x and szer are recomputed by Kolumny each
        /// time the table is drawn.
        /// </summary>
        public class Kolumna
        {
            public string naglowek;
            public string szerokosc;
            public string pole;
            public string rodzaj;
            public float x;
            public float szer;
        }

        /// <summary>
        /// Font is created in StylDodaj and disposed in RaportReset; xfont is created on first PDF
        /// use by XFontDaj.
        /// </summary>
        private class Styl
        {
            public Font font;
            public XFont xfont;
            public Color kolor;
            public Color tlo;
            public int wyrownanie;          // 0 lewo, 1 prawo, 2 środek
        }

        /// <summary>
        /// Rebuilt by RaportReset and looked up by name through StylDaj.
        /// </summary>
        private static Dictionary<string, Styl> style = new Dictionary<string, Styl>();

        #region Parametry
        /// <summary>
        /// Wiersz siatki parametrów: kolumny nazwa, opis, wartość, rodzaj, dane. Wartość: podana,
        /// albo domyślna, albo pierwsza z opcji; Lista i Tak/Nie wybiera się z listy.
        /// </summary>
        public static void ParametrDodaj(DataGridView grid, string par_maska, string par_nazwa, string par_opis, string par_rodzaj, string par_opcje, string par_domyslna, string par_wartosc, string par_dane)
        {
            // A given value wins, then the default, then the first option. For example, value ""
            // with default "" and options "A;B" gives "A"; with empty options the result is "".
            string wartosc = par_wartosc.Length > 0 ? par_wartosc : par_domyslna.Length > 0 ? par_domyslna : par_opcje.Split(';')[0];
            DataGridViewCell komorka;
            if (par_rodzaj == "Lista" | par_rodzaj == "Tak/Nie")
            {
                DataGridViewComboBoxCell lista = new DataGridViewComboBoxCell();
                // A Lista cell offers the options split on ';', and a Tak/Nie cell offers only
                // "Tak" and "Nie".
                lista.Items.AddRange(par_rodzaj == "Lista" ? par_opcje.Split(';') : new string[] { "Tak", "Nie" });
                komorka = lista;
            }
            else
            {
                DataGridViewTextBoxCell tekst = new DataGridViewTextBoxCell();
                // IndexOf must be above 0, so a '[' at the start is ignored. "Tekst[40]" sets
                // MaxInputLength to 40.
                if (par_rodzaj.IndexOf('[') > 0)
                {
                    // Tekst[n]: najwyżej n znaków
                    tekst.MaxInputLength = Convert.ToInt32(par_rodzaj.Substring(par_rodzaj.IndexOf('[') + 1).TrimEnd(']'));
                }
                komorka = tekst;
            }
            komorka.Value = wartosc;
            DataGridViewRow wiersz = new DataGridViewRow();
            // The cell order matters: ParametrOdczyt looks for the name in cell 0 and reads the
            // value from cell 2.
            wiersz.Cells.AddRange(new DataGridViewTextBoxCell { Value = par_nazwa }, new DataGridViewTextBoxCell { Value = par_opis }, komorka,
                new DataGridViewTextBoxCell { Value = par_rodzaj }, new DataGridViewTextBoxCell { Value = par_dane });
            grid.Rows.Add(wiersz);
        }

        // wartość parametru; "" gdy szablon go nie ma
        public static string ParametrOdczyt(string par_nazwa, DataGridView grid)
        {
            // Linear scan; the first row with a matching name wins.
            foreach (DataGridViewRow w in grid.Rows)
            {
                if (Convert.ToString(w.Cells[0].Value) == par_nazwa)
                {
                    return Convert.ToString(w.Cells[2].Value);
                }
            }
            return "";
        }
        #endregion Parametry

        #region Strona
        // Początek raportu: od pierwszego elementu, style z parametrów raportu (ParBaza).
        public static void RaportReset(PrintPageEventArgs e)
        {
            // Restarting at element 1 lets a new print run, such as a preview followed by
            // printing, start from the beginning.
            lp_od = 1;
            obszar = e.MarginBounds;
            wsp_y = obszar.Top;
            // The old fonts are disposed before the dictionary is cleared, because every call
            // creates new Font objects.
            foreach (Styl s in style.Values)
            {
                s.font.Dispose();
            }
            style.Clear();
            // Colors are color names taken from ParBaza. An empty background becomes transparent
            // through Kolor, so Tlo draws nothing for it, as in the styles below that pass "".
            StylDodaj("Tytul0", ParBaza.RaportEleTytulSize, ParBaza.RaportEleTytulForeColor, ParBaza.RaportEleTytulBackColor, FontStyle.Bold, 0);
            StylDodaj("Tytul1", ParBaza.RaportElePodtytulSize, ParBaza.RaportElePodtytulForeColor, ParBaza.RaportElePodtytulBackColor, FontStyle.Regular, 0);
            StylDodaj("Tytul1R", ParBaza.RaportElePodtytulSize, ParBaza.RaportElePodtytulForeColor, ParBaza.RaportElePodtytulBackColor, FontStyle.Bold, 1);
            StylDodaj("Sekcja", ParBaza.RaportEleSekcjaSize, ParBaza.RaportEleSekcjaForeColor, ParBaza.RaportEleSekcjaBackColor, FontStyle.Bold, 0);
            StylDodaj("SekcjaR", ParBaza.RaportEleSekcjaSize, ParBaza.RaportEleSekcjaForeColor, ParBaza.RaportEleSekcjaBackColor, FontStyle.Bold, 1);
            StylDodaj("Normal", ParBaza.RaportEleTekstSize, ParBaza.RaportEleTekstForeColor, ParBaza.RaportEleTekstBackColor, FontStyle.Regular, 0);
            StylDodaj("Prawo", ParBaza.RaportEleTekstSize, ParBaza.RaportEleTekstForeColor, ParBaza.RaportEleTekstBackColor, FontStyle.Regular, 1);
            StylDodaj("Duza", ParBaza.RaportEleTekstSize + 2, ParBaza.RaportEleTekstForeColor, ParBaza.RaportEleTekstBackColor, FontStyle.Regular, 0);
            StylDodaj("NormalNad", ParBaza.RaportEleTekstSize - 1, ParBaza.RaportElePodtytulForeColor, "", FontStyle.Regular, 0);
            StylDodaj("NormalPod", ParBaza.RaportEleTekstSize, ParBaza.RaportEleTekstForeColor, "", FontStyle.Regular, 0);
            StylDodaj("Podpis", ParBaza.RaportEleTekstSize, ParBaza.RaportEleTekstForeColor, "", FontStyle.Regular, 2);
            StylDodaj("PodpisOpis", ParBaza.RaportEleTekstSize - 1, ParBaza.RaportElePodtytulForeColor, "", FontStyle.Regular, 2);
            StylDodaj("TabNaglowek", ParBaza.RaportEleTabNaglowekSize, ParBaza.RaportEleTabNaglowekForeColor, ParBaza.RaportEleTabNaglowekBackColor, FontStyle.Bold, 0);
            StylDodaj("TabWiersz", ParBaza.RaportEleTabWierszSize, ParBaza.RaportEleTabWierszForeColor, ParBaza.RaportEleTabWierszBackColor, FontStyle.Regular, 0);
            StylDodaj("TabSuma", ParBaza.RaportEleTabWierszSize, ParBaza.RaportEleTabWierszForeColor, ParBaza.RaportEleTabWierszBackColor, FontStyle.Bold, 0);
            StylDodaj("Naglowek", ParBaza.RaportEleNaglowekSize, ParBaza.RaportEleNaglowekForeColor, ParBaza.RaportEleNaglowekBackColor, FontStyle.Regular, 0);
            StylDodaj("Naglowek1", ParBaza.RaportEleNaglowekSize, ParBaza.RaportEleNaglowekForeColor, ParBaza.RaportEleNaglowekBackColor, FontStyle.Bold, 0);
            StylDodaj("Stopka", ParBaza.RaportEleStopkaSize, ParBaza.RaportEleStopkaForeColor, ParBaza.RaportEleStopkaBackColor, FontStyle.Regular, 0);
        }

        // Początek strony; nagłówek (wiersze RaportNaglowek1..5 i logo) tylko na pierwszej stronie,
        // nie na kopercie.
        public static void RaportNaglowek(string par_rodzaj, bool par_bez, int par_przespion, int par_strona, PrintPageEventArgs e, XGraphics gfx)
        {
            // Every page starts from the same state: y at the top margin plus par_przespion, and
            // the bottom at the margin until RaportStopka raises it. The page is marked empty and
            // not full, and lp_nast starts at lp_od.
            obszar = e.MarginBounds;
            wsp_y = obszar.Top + par_przespion;
            dol = obszar.Bottom;
            pusta = true;
            pelna = false;
            lp_nast = lp_od;
            // Even when no header is drawn, wsp_y and the page state have been set above.
            if (par_bez | par_strona > 1 | par_rodzaj == "Adres")
            {
                return;
            }

            float logo_szer = 0;
            float logo_wys = 0;
            Image logo = ParBaza.RaportLogo;
            if (logo != null)
            {
                // Pixels divided by DPI give inches, times 100 gives page units, scaled by
                // RaportLogoFormat. For example, 300 px at 150 DPI with format 1 is 200 units, two
                // inches wide; the logo sits at the top right.
                logo_szer = logo.Width / logo.HorizontalResolution * 100 * ParBaza.RaportLogoFormat;
                logo_wys = logo.Height / logo.VerticalResolution * 100 * ParBaza.RaportLogoFormat;
                Obraz(logo, obszar.Right - logo_szer, wsp_y, logo_szer, logo_wys, e, gfx);
            }
            float y = wsp_y;
            // The first non-empty header line is bold (Naglowek1) and later ones use Naglowek;
            // empty lines are skipped and do not use up the bold style.
            string styl = "Naglowek1";
            foreach (string tekst in new string[] { ParBaza.RaportNaglowek1, ParBaza.RaportNaglowek2, ParBaza.RaportNaglowek3, ParBaza.RaportNaglowek4, ParBaza.RaportNaglowek5 })
            {
                if (tekst.Length > 0)
                {
                    Styl s = StylDaj(styl);
                    // The text width is reduced by the logo width and MARG, so header text does
                    // not run under the logo.
                    List<string> linie = Linie(tekst, obszar.Width - logo_szer - MARG, s, e, gfx);
                    Tlo(s.tlo, obszar.Left, y, obszar.Width - logo_szer - MARG, linie.Count * Wys(s), e, gfx);
                    Tekst(linie, s, 0, obszar.Left, obszar.Width - logo_szer - MARG, y, e, gfx);
                    y += linie.Count * Wys(s);
                    styl = "Naglowek";
                }
            }
            // The rule goes below whichever is taller, the text block or the logo, and the content
            // starts 3*MARG below the rule.
            y = Math.Max(y, wsp_y + logo_wys) + MARG;
            Linia(ParBaza.RaportLinNaglowekSize, ParBaza.RaportLinNaglowekColor, ParBaza.RaportLinNaglowekType, obszar.Left, y, obszar.Right, y, e, gfx);
            wsp_y = (int)Math.Ceiling(y) + 3 * MARG;
        }

        // Stopka: program, wersja, strona i data według ParBaza.RaportStopka*.
        public static void RaportStopka(string par_rodzaj, bool par_bez, int par_strona, PrintPageEventArgs e, XGraphics gfx)
        {
            if (par_bez | par_rodzaj == "Adres")
            {
                return;
            }
            // Parts that are switched off become empty strings; Trim below removes the trailing
            // spaces left when only one part is shown.
            string lewa = (ParBaza.RaportStopkaProgram ? Application.ProductName + " " : "") + (ParBaza.RaportStopkaWersja ? Application.ProductVersion : "");
            string prawa = (ParBaza.RaportStopkaStrona ? "Strona " + par_strona + "   " : "") + (ParBaza.RaportStopkaData ? DateTime.Now.ToString("g") : "");
            Styl s = StylDaj("Stopka");
            // The footer text sits on the bottom margin, one Stopka line high, with its rule MARG
            // above it.
            float y = obszar.Bottom - Wys(s);
            Linia(ParBaza.RaportLinStopkaSize, ParBaza.RaportLinStopkaColor, ParBaza.RaportLinStopkaType, obszar.Left, y - MARG, obszar.Right, y - MARG, e, gfx);
            Tlo(s.tlo, obszar.Left, y, obszar.Width, Wys(s), e, gfx);
            Tekst(new List<string> { lewa.Trim() }, s, 0, obszar.Left, obszar.Width, y, e, gfx);
            Tekst(new List<string> { prawa.Trim() }, s, 1, obszar.Left, obszar.Width, y, e, gfx);
            // The bottom limit becomes 2*MARG above the footer rule. Miesci reads dol, so this
            // must run before the page's elements are placed.
            dol = (int)(y - 3 * MARG);
        }
        #endregion Strona

        #region Elementy
        public static bool DrukujText(string par_styl, int par_lewo, int par_szer, int par_wys, string par_tekst, PrintPageEventArgs e, XGraphics gfx, bool par_dalej, int par_lp)
        {
            // The check comes before Wydrukowany: once the page is full, even elements already
            // printed return false, so the chain stays stopped.
            if (!par_dalej | pelna)
            {
                return false;
            }
            // An element printed on an earlier page returns true without drawing, so the following
            // elements are still tried.
            if (Wydrukowany(par_lp))
            {
                return true;
            }
            Styl s = StylDaj(par_styl);
            // par_lewo and par_szer are percentages of the margin width. With width 650, lewo 10
            // and szer 50, the box starts 65 units in and is 325 wide.
            float x = obszar.Left + obszar.Width * par_lewo / 100f;
            float szer = obszar.Width * par_szer / 100f;
            List<string> linie = Linie(par_tekst, szer - 2 * MARG, s, e, gfx);
            // par_wys is a minimum height; taller wrapped text wins.
            float h = Math.Max(linie.Count * Wys(s), par_wys);
            if (!Miesci(h, par_lp))
            {
                return false;
            }
            Tlo(s.tlo, x, wsp_y, szer, h, e, gfx);
            Tekst(linie, s, s.wyrownanie, x + MARG, szer - 2 * MARG, wsp_y, e, gfx);
            // Rounded up so that wsp_y stays an integer and never overlaps the element's last
            // pixel row.
            wsp_y += (int)Math.Ceiling(h);
            return true;
        }

        // odstęp wysokości wiersza stylu
        public static bool DrukujOdstep(string par_styl, PrintPageEventArgs e, bool par_dalej, int par_lp)
        {
            if (!par_dalej | pelna)
            {
                return false;
            }
            if (Wydrukowany(par_lp))
            {
                return true;
            }
            // Only moves down by one line of the style; nothing is drawn.
            float h = Wys(StylDaj(par_styl));
            if (!Miesci(h, par_lp))
            {
                return false;
            }
            wsp_y += (int)Math.Ceiling(h);
            return true;
        }

        // Pola obok siebie w ramkach: tytuł (styl nad) nad tekstem (styl pod).
        public static bool DrukujNadPod(string par_stylnad, string par_stylpod, int par_lewo, int par_szer, List<string> par_teksty, List<string> par_tytuly, PrintPageEventArgs e, XGraphics gfx, bool par_dalej, int par_lp)
        {
            if (!par_dalej | pelna)
            {
                return false;
            }
            if (Wydrukowany(par_lp))
            {
                return true;
            }
            Styl nad = StylDaj(par_stylnad);
            Styl pod = StylDaj(par_stylpod);
            float x = obszar.Left + obszar.Width * par_lewo / 100f;
            // The columns share the width equally, for example 650 units and two texts give 325
            // each. par_tytuly must have at least as many entries as par_teksty.
            float kol = obszar.Width * par_szer / 100f / par_teksty.Count;
            var linieNad = new List<List<string>>();
            var liniePod = new List<List<string>>();
            float h = 0;
            for (int i = 0; i < par_teksty.Count; i++)
            {
                linieNad.Add(Linie(par_tytuly[i], kol - 2 * MARG, nad, e, gfx));
                liniePod.Add(Linie(par_teksty[i], kol - 2 * MARG, pod, e, gfx));
                // All frames share the height of the tallest column, title plus text plus padding
                // top and bottom.
                h = Math.Max(h, linieNad[i].Count * Wys(nad) + liniePod[i].Count * Wys(pod) + 2 * MARG);
            }
            if (!Miesci(h, par_lp))
            {
                return false;
            }
            for (int i = 0; i < par_teksty.Count; i++)
            {
                float xi = x + i * kol;
                Tekst(linieNad[i], nad, 0, xi + MARG, kol - 2 * MARG, wsp_y + MARG, e, gfx);
                Tekst(liniePod[i], pod, 0, xi + MARG, kol - 2 * MARG, wsp_y + MARG + linieNad[i].Count * Wys(nad), e, gfx);
                Ramka(xi, wsp_y, kol, h, e, gfx);
            }
            wsp_y += (int)Math.Ceiling(h);
            return true;
        }

        // Linie podpisów obok siebie: nazwisko nad kropkowaną linią, opis pod nią.
        public static bool DrukujPodpis(int par_lewo, int par_szer, List<string> par_nazwiska, List<string> par_opisy, PrintPageEventArgs e, XGraphics gfx, bool par_dalej, int par_lp)
        {
            if (!par_dalej | pelna)
            {
                return false;
            }
            if (Wydrukowany(par_lp))
            {
                return true;
            }
            Styl s = StylDaj("Podpis");
            Styl opis = StylDaj("PodpisOpis");
            // The height is fixed at four name-style lines plus one description line. The dotted
            // line sits three lines down, the name is in the line above it, and the description is
            // just below it.
            float h = 4 * Wys(s) + Wys(opis);
            if (!Miesci(h, par_lp))
            {
                return false;
            }
            float x = obszar.Left + obszar.Width * par_lewo / 100f;
            // The number of descriptions sets the column count; missing names print as empty
            // strings.
            float kol = obszar.Width * par_szer / 100f / par_opisy.Count;
            float y = wsp_y + 3 * Wys(s);
            for (int i = 0; i < par_opisy.Count; i++)
            {
                float xi = x + i * kol;
                string nazwisko = i < par_nazwiska.Count ? par_nazwiska[i] : "";
                Tekst(new List<string> { nazwisko }, s, 2, xi + MARG, kol - 2 * MARG, y - Wys(s), e, gfx);
                // Always dotted (type "3"), whatever line type ParBaza gives, and inset by 4*MARG
                // on each side.
                Linia(ParBaza.RaportLinLinieSize, ParBaza.RaportLinLinieColor, "3", xi + 4 * MARG, y, xi + kol - 4 * MARG, y, e, gfx);
                Tekst(new List<string> { par_opisy[i].Trim() }, opis, 2, xi + MARG, kol - 2 * MARG, y + MARG, e, gfx);
            }
            wsp_y += (int)Math.Ceiling(h);
            return true;
        }
        #endregion Elementy

        #region Tabele
        // Szerokość "0" - dopasowana do nagłówka, "N%" - udział w reszcie szerokości, "N" - stała
        // (setne cala). Rodzaj: text, lewo, prawo, liczba, waluta, data; "a|b" - dwa pola w komórce.
        public static void TabKolAdd(List<Kolumna> par_lista, string par_naglowek, string par_szerokosc, string par_pole, string par_rodzaj)
        {
            // x and szer stay 0 until Kolumny runs.
            par_lista.Add(new Kolumna { naglowek = par_naglowek, szerokosc = par_szerokosc, pole = par_pole, rodzaj = par_rodzaj });
        }

        // Tabela kartoteki z wierszem sum z rdsum.
        public static bool DrukujRapTabele(int par_lewo, int par_szer, int par_wys, bool par_dzielwiersz, List<Kolumna> par_kolumny, PrintPageEventArgs e, XGraphics gfx, bool par_dalej, OleDbDataReader rd, OleDbDataReader rdsum, int par_odstep, ref int par_lp)
        {
            // rdsum is read once, so it gives at most one totals row, placed after the data rows.
            return Tabela("", par_lewo, par_szer, par_wys, par_dzielwiersz, par_kolumny, e, gfx, par_dalej, rd, rdsum, par_odstep, ref par_lp);
        }

        // Tabela w dokumencie (pozycje), z tytułem nad nagłówkiem, gdy podany.
        public static bool DrukujSubTabele(string par_tytul, int par_lewo, int par_szer, int par_wys, bool par_dzielwiersz, List<Kolumna> par_kolumny, PrintPageEventArgs e, XGraphics gfx, bool par_dalej, OleDbDataReader rd, int par_odstep, ref int par_lp)
        {
            return Tabela(par_tytul, par_lewo, par_szer, par_wys, par_dzielwiersz, par_kolumny, e, gfx, par_dalej, rd, null, par_odstep, ref par_lp);
        }

        // numer bieżącego wiersza tabeli (pole "#lp")
        public static int LiczLp()
        {
            // Gives the 1-based number of the row being laid out in the current table; Tabela
            // resets it, and totals rows do not increase it.
            return wiersz;
        }

        // Każdy wiersz ma swoje lp; nagłówek jest powtarzany na każdej stronie z wierszami tabeli.
        private static bool Tabela(string par_tytul, int par_lewo, int par_szer, int par_wys, bool par_dziel, List<Kolumna> par_kolumny, PrintPageEventArgs e, XGraphics gfx,
            bool par_dalej, OleDbDataReader rd, OleDbDataReader rdsum, int par_odstep, ref int par_lp)
        {
            if (!par_dalej | pelna)
            {
                return false;
            }
            // Percentages of the margin width, as in DrujkujText.
            float x = obszar.Left + obszar.Width * par_lewo / 100f;
            float szer = obszar.Width * par_szer / 100f;
            // Widths are recomputed on every call, because each page draws the report again.
            Kolumny(par_kolumny, x, szer, e, gfx);
            bool naglowek = false;
            // No header on this page yet, so the first row that is actually drawn brings the
            // header with it; skipped rows do not draw one.
            wiersz = 0;
            // rd is forward-only, so each page needs a reader positioned before the first row.
            // Skipped rows are still read, so every row keeps the same lp on every page.
            while (rd.Read())
            {
                wiersz++;
                // par_lp advances for every row, printed or not, and continues into the elements
                // after the table.
                int lp = par_lp++;
                if (!Wydrukowany(lp) && !Wiersz(par_tytul, par_kolumny, rd, false, x, szer, par_wys, par_dziel, e, gfx, lp, ref naglowek))
                {
                    // Returning here leaves the remaining rows unread; the next page starts again
                    // from its own reader.
                    return false;
                }
            }
            if (rdsum != null && rdsum.Read())
            {
                int lp = par_lp++;
                if (!Wydrukowany(lp) && !Wiersz(par_tytul, par_kolumny, rdsum, true, x, szer, par_wys, par_dziel, e, gfx, lp, ref naglowek))
                {
                    return false;
                }
            }
            // The spacing is added only after the whole table has printed, and it is not checked
            // by Miesci.
            wsp_y += par_odstep;
            return true;
        }

        // Wiersz danych albo sum, poprzedzony nagłówkiem, gdy to pierwszy wiersz tabeli na stronie.
        private static bool Wiersz(string par_tytul, List<Kolumna> par_kolumny, OleDbDataReader rd, bool par_suma, float x, float szer, int par_wys, bool par_dziel,
            PrintPageEventArgs e, XGraphics gfx, int par_lp, ref bool par_naglowek)
        {
            Styl s = StylDaj(par_suma ? "TabSuma" : "TabWiersz");
            Styl sn = StylDaj("TabNaglowek");
            Styl st = StylDaj("Sekcja");

            // komórki: części pól "a|b" jedna pod drugą
            var komorki = new List<List<string>>();
            var wyrownania = new List<int>();
            float h = par_wys;
            float hn = 0;
            // The optional title is wrapped to the full table width in the Sekcja style and
            // printed above the header.
            List<string> tytul = par_tytul.Length > 0 ? Linie(par_tytul, szer - 2 * MARG, st, e, gfx) : new List<string>();
            for (int k = 0; k < par_kolumny.Count; k++)
            {
                Kolumna kol = par_kolumny[k];
                string[] pola = kol.pole.Split('|');
                string[] rodzaje = kol.rodzaj.Split('|');
                var linie = new List<string>();
                for (int i = 0; i < pola.Length; i++)
                {
                    // Fields starting with "#" are computed by FunRapPrg.WyliczPole; the others
                    // are read through Wartosc. rodzaj must have at least as many "|" parts as
                    // pole.
                    string tekst = pola[i].StartsWith("#") ? FunRapPrg.WyliczPole(pola[i], rd) : Wartosc(rd, pola[i], rodzaje[i]);
                    // In a totals row, an empty first part of the first column shows "Razem".
                    if (par_suma & k == 0 & i == 0 & tekst.Length == 0)
                    {
                        tekst = "Razem";
                    }
                    List<string> czesc = Linie(tekst, kol.szer - 2 * MARG, s, e, gfx);
                    // Without row splitting, only the first wrapped line of each part is kept.
                    // Linie always returns at least one line, so GetRange(0, 1) always has an
                    // item.
                    linie.AddRange(par_dziel ? czesc : czesc.GetRange(0, 1));
                }
                komorki.Add(linie);
                // Alignment comes from the first type part: prawo, liczba and waluta align right,
                // everything else left; the header uses the same alignment.
                wyrownania.Add(rodzaje[0] == "prawo" | rodzaje[0] == "liczba" | rodzaje[0] == "waluta" ? 1 : 0);
                // The row height is the tallest cell plus padding, and never less than par_wys.
                h = Math.Max(h, linie.Count * Wys(s) + 2 * MARG);
                // The header height is the title lines plus the header parts split on '|' plus
                // padding, taken from the tallest column.
                hn = Math.Max(hn, tytul.Count * Wys(st) + kol.naglowek.Split('|').Length * Wys(sn) + 2 * MARG);
            }
            // The header height counts only while the header is still missing on this page, so the
            // header and the first row always move to a new page together.
            if (!Miesci((par_naglowek ? 0 : hn) + h, par_lp))
            {
                return false;
            }

            if (!par_naglowek)
            {
                float y = wsp_y;
                // The header background runs from below the title to the bottom of the header
                // area, wsp_y + hn.
                Tlo(st.tlo, x, y, szer, tytul.Count * Wys(st), e, gfx);
                Tekst(tytul, st, 0, x + MARG, szer - 2 * MARG, y, e, gfx);
                y += tytul.Count * Wys(st);
                Tlo(sn.tlo, x, y, szer, wsp_y + hn - y, e, gfx);
                for (int k = 0; k < par_kolumny.Count; k++)
                {
                    Kolumna kol = par_kolumny[k];
                    Tekst(new List<string>(kol.naglowek.Split('|')), sn, wyrownania[k], kol.x + MARG, kol.szer - 2 * MARG, y + MARG, e, gfx);
                }
                wsp_y += (int)Math.Ceiling(hn);
                // A rule under the header; each row below gets its own rule as well.
                Linia(ParBaza.RaportLinLinieSize, ParBaza.RaportLinLinieColor, ParBaza.RaportLinLinieType, x, wsp_y, x + szer, wsp_y, e, gfx);
                par_naglowek = true;
            }

            Tlo(s.tlo, x, wsp_y, szer, h, e, gfx);
            for (int k = 0; k < par_kolumny.Count; k++)
            {
                Tekst(komorki[k], s, wyrownania[k], par_kolumny[k].x + MARG, par_kolumny[k].szer - 2 * MARG, wsp_y + MARG, e, gfx);
            }
            wsp_y += (int)Math.Ceiling(h);
            Linia(ParBaza.RaportLinLinieSize, ParBaza.RaportLinLinieColor, ParBaza.RaportLinLinieType, x, wsp_y, x + szer, wsp_y, e, gfx);
            return true;
        }

        // położenie i szerokości kolumn w polu x..x+szer
        private static void Kolumny(List<Kolumna> par_kolumny, float x, float szer, PrintPageEventArgs e, XGraphics gfx)
        {
            // reszta starts as the table width and loses every fixed and automatic width. Percent
            // columns then share the rest in proportion to their share of the percent total. For
            // example, width 600, fixed 100, automatic 80, and 30% and 10% give 420 split into 315
            // and 105.
            float reszta = szer;
            float procenty = 0;
            foreach (Kolumna kol in par_kolumny)
            {
                kol.szer = 0;
                if (kol.szerokosc.EndsWith("%"))
                {
                    procenty += Convert.ToSingle(kol.szerokosc.TrimEnd('%'));
                }
                else if (kol.szerokosc == "0")
                {
                    // nagłówek, a dla daty też przykładowa data
                    foreach (string tekst in kol.naglowek.Split('|'))
                    {
                        // The automatic width is the widest header part; date columns also measure
                        // a fixed sample date in short-date format with the row style.
                        kol.szer = Math.Max(kol.szer, Szer(tekst, StylDaj("TabNaglowek"), e, gfx));
                    }
                    if (kol.rodzaj.StartsWith("data"))
                    {
                        kol.szer = Math.Max(kol.szer, Szer(new DateTime(2000, 12, 28).ToShortDateString(), StylDaj("TabWiersz"), e, gfx));
                    }
                    // Padding on both sides plus one unit.
                    kol.szer += 2 * MARG + 1;
                }
                else
                {
                    // A fixed width is given in hundredths of an inch.
                    kol.szer = Convert.ToSingle(kol.szerokosc);
                }
                reszta -= kol.szer;
            }
            foreach (Kolumna kol in par_kolumny)
            {
                if (kol.szerokosc.EndsWith("%"))
                {
                    kol.szer = reszta * Convert.ToSingle(kol.szerokosc.TrimEnd('%')) / procenty;
                }
                kol.x = x;
                x += kol.szer;
            }
        }

        // wartość pola jako tekst według rodzaju kolumny; pola brak (wiersz sum) - pusty tekst
        private static string Wartosc(OleDbDataReader rd, string par_pole, string par_rodzaj)
        {
            // Columns are matched by name, ignoring case, and the first match wins. A missing
            // column gives "", which happens in a totals reader that lacks it.
            for (int i = 0; i < rd.FieldCount; i++)
            {
                if (string.Equals(rd.GetName(i), par_pole, StringComparison.OrdinalIgnoreCase))
                {
                    object w = rd.GetValue(i);
                    if (w is DBNull)
                    {
                        return "";
                    }
                    if (par_rodzaj == "waluta")
                    {
                        // Two decimals with group separators in the current culture; under en-US,
                        // 1234.5 becomes "1,234.50".
                        return Convert.ToDecimal(w).ToString("N2");
                    }
                    if (par_rodzaj == "data")
                    {
                        // Only the exact type "data" is converted here; other types use the
                        // value's own ToString.
                        return Convert.ToDateTime(w).ToShortDateString();
                    }
                    return w.ToString();
                }
            }
            return "";
        }
        #endregion Tabele

        #region Rysowanie
        // Element o wysokości h mieści się nad stopką, albo na stronie nie ma jeszcze żadnego
        // elementu z lp (wtedy i tak jest drukowany). Jeśli nie, następna strona zaczyna od niego.
        private static bool Miesci(float h, int par_lp)
        {
            // With dol 1000, wsp_y 950 and h 60, the end is 1010 > 1000, so the element fails
            // unless the page is still empty. Elements with lp 0 never clear pusta.
            if (wsp_y + h <= dol | pusta)
            {
                if (par_lp > 0)
                {
                    pusta = false;
                    // Records the element after the last one printed, which is used when an lp-0
                    // element overflows.
                    lp_nast = par_lp + 1;
                }
                return true;
            }
            // Once set, every later element call on this page returns false at once.
            pelna = true;
            // A numbered element that fails becomes the first element of the next page. A failing
            // lp-0 title or spacer hands over to the element after the last one printed.
            lp_od = par_lp > 0 ? par_lp : lp_nast;
            return false;
        }

        private static bool Wydrukowany(int par_lp)
        {
            // lp 0 never counts as printed, so titles and spacers are drawn on every page.
            return par_lp > 0 & par_lp < lp_od;
        }

        private static void StylDodaj(string par_nazwa, int par_rozmiar, string par_kolor, string par_tlo, FontStyle par_krój, int par_wyrownanie)
        {
            style[par_nazwa] = new Styl
            {
                font = new Font(ParBaza.RaportFont, par_rozmiar, par_krój),
                kolor = Kolor(par_kolor, Color.Black),
                tlo = Kolor(par_tlo, Color.Transparent),
                wyrownanie = par_wyrownanie
            };
        }

        // styl o tej nazwie; inne ("Odstep", "Text") jak Normal
        private static Styl StylDaj(string par_nazwa)
        {
            Styl s;
            // Unknown names fall back to Normal, which exists only after RaportReset has run.
            return style.TryGetValue(par_nazwa, out s) ? s : style["Normal"];
        }

        private static Color Kolor(string par_nazwa, Color par_domyslny)
        {
            return par_nazwa.Length > 0 ? Color.FromName(par_nazwa) : par_domyslny;
        }

        // wysokość wiersza tekstu
        private static float Wys(Styl s)
        {
            // Line spacing at 100 DPI, which is the line height in hundredths of an inch, the page
            // unit.
            return s.font.GetHeight(100f);
        }

        private static XFont XFontDaj(Styl s)
        {
            // For example, a 10 pt font becomes 10*100/72 ≈ 13.9 units. Only bold or regular is
            // carried over to the PDF font.
            if (s.xfont == null)
            {
                // rozmiar w setnych cala, jak współrzędne strony
                s.xfont = new XFont(s.font.Name, s.font.SizeInPoints * 100 / 72, s.font.Bold ? XFontStyleEx.Bold : XFontStyleEx.Regular);
            }
            return s.xfont;
        }

        private static float Szer(string par_tekst, Styl s, PrintPageEventArgs e, XGraphics gfx)
        {
            if (gfx != null)
            {
                return (float)gfx.MeasureString(par_tekst, XFontDaj(s)).Width;
            }
            // GenericTypographic measures without the extra GDI+ padding, matching the format
            // Tekst draws with.
            return e.Graphics.MeasureString(par_tekst, s.font, PointF.Empty, StringFormat.GenericTypographic).Width;
        }

        // Tekst podzielony na linie mieszczące się w szerokości (po słowach; \n - nowa linia).
        private static List<string> Linie(string par_tekst, float par_szer, Styl s, PrintPageEventArgs e, XGraphics gfx)
        {
            var linie = new List<string>();
            // Removing \r makes CRLF and LF the same. Each paragraph gives at least one line, so
            // empty text gives one empty line.
            foreach (string akapit in par_tekst.Replace("\r", "").Split('\n'))
            {
                string linia = "";
                foreach (string slowo in akapit.Split(' '))
                {
                    string proba = linia.Length > 0 ? linia + " " + slowo : slowo;
                    // The first word of a line is always placed, so a single word wider than
                    // par_szer stays whole on its own line.
                    if (linia.Length > 0 && Szer(proba, s, e, gfx) > par_szer)
                    {
                        linie.Add(linia);
                        linia = slowo;
                    }
                    else
                    {
                        linia = proba;
                    }
                }
                linie.Add(linia);
            }
            return linie;
        }

        // linie tekstu od y, wyrównane w polu x..x+szer
        private static void Tekst(List<string> par_linie, Styl s, int par_wyrownanie, float x, float szer, float y, PrintPageEventArgs e, XGraphics gfx)
        {
            foreach (string linia in par_linie)
            {
                float xl = x;
                if (par_wyrownanie > 0)
                {
                    // Right alignment moves the text by all the free space, centering by half of
                    // it. With width 200 and text 80, right starts at 120 and center at 60.
                    xl = x + (szer - Szer(linia, s, e, gfx)) / (par_wyrownanie == 1 ? 1 : 2);
                }
                if (gfx != null)
                {
                    gfx.DrawString(linia, XFontDaj(s), new XSolidBrush(XColor.FromArgb(s.kolor.ToArgb())), xl, y, XStringFormats.TopLeft);
                }
                else
                {
                    using (Brush pedzel = new SolidBrush(s.kolor))
                    {
                        Graphics g = e.Graphics;
                        // Save and Restore limit the Mono scaling below to this one string.
                        GraphicsState stan = g.Save();
                        // Mono (libgdiplus) na samej drukarce liczy tekst w punktach, a nie w
                        // jednostkach strony (setnych cala), które zachowują linie i obrazy
                        if (mono & g.DpiX == e.PageSettings.PrinterResolution.X)
                        {
                            g.ScaleTransform(0.72f, 0.72f);
                        }
                        g.DrawString(linia, s.font, pedzel, xl, y, StringFormat.GenericTypographic);
                        g.Restore(stan);
                    }
                }
                // Each line moves down by the style's line height.
                y += Wys(s);
            }
        }

        private static void Tlo(Color par_kolor, float x, float y, float szer, float wys, PrintPageEventArgs e, XGraphics gfx)
        {
            // A fully transparent color, including the Color.Transparent default for an empty
            // name, draws nothing.
            if (par_kolor.A == 0)
            {
                return;
            }
            if (gfx != null)
            {
                gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(par_kolor.ToArgb())), x, y, szer, wys);
            }
            else
            {
                using (Brush pedzel = new SolidBrush(par_kolor))
                {
                    e.Graphics.FillRectangle(pedzel, x, y, szer, wys);
                }
            }
        }

        // Typ linii: 1 ciągła, 2 kreskowana, 3 kropkowana, 4 kreska-kropka, 5 kreska-kropka-kropka;
        // inny (0) - bez linii.
        private static void Linia(int par_grubosc, string par_kolor, string par_typ, float x1, float y1, float x2, float y2, PrintPageEventArgs e, XGraphics gfx)
        {
            int typ;
            // A text that does not parse leaves 0, which draws no line.
            int.TryParse(par_typ, out typ);
            if (typ < 1 | typ > 5)
            {
                return;
            }
            Color kolor = Kolor(par_kolor, Color.Black);
            if (gfx != null)
            {
                XPen pioro = new XPen(XColor.FromArgb(kolor.ToArgb()), par_grubosc);
                // Both dash enums run in the order solid, dash, dot, dash-dot, dash-dot-dot, so
                // typ - 1 maps types 1 to 5 onto them.
                pioro.DashStyle = (XDashStyle)(typ - 1);
                gfx.DrawLine(pioro, x1, y1, x2, y2);
            }
            else
            {
                using (Pen pioro = new Pen(kolor, par_grubosc))
                {
                    pioro.DashStyle = (DashStyle)(typ - 1);
                    e.Graphics.DrawLine(pioro, x1, y1, x2, y2);
                }
            }
        }

        private static void Ramka(float x, float y, float szer, float wys, PrintPageEventArgs e, XGraphics gfx)
        {
            // Four separate sides drawn with the table line settings, so the frame follows the
            // configured line type and thickness.
            Linia(ParBaza.RaportLinLinieSize, ParBaza.RaportLinLinieColor, ParBaza.RaportLinLinieType, x, y, x + szer, y, e, gfx);
            Linia(ParBaza.RaportLinLinieSize, ParBaza.RaportLinLinieColor, ParBaza.RaportLinLinieType, x, y + wys, x + szer, y + wys, e, gfx);
            Linia(ParBaza.RaportLinLinieSize, ParBaza.RaportLinLinieColor, ParBaza.RaportLinLinieType, x, y, x, y + wys, e, gfx);
            Linia(ParBaza.RaportLinLinieSize, ParBaza.RaportLinLinieColor, ParBaza.RaportLinLinieType, x + szer, y, x + szer, y + wys, e, gfx);
        }

        private static void Obraz(Image par_obraz, float x, float y, float szer, float wys, PrintPageEventArgs e, XGraphics gfx)
        {
            if (gfx != null)
            {
                // PdfSharp draws the image from a stream, so the image is encoded as PNG in memory
                // on each call.
                MemoryStream strumien = new MemoryStream();
                par_obraz.Save(strumien, ImageFormat.Png);
                strumien.Position = 0;
                gfx.DrawImage(XImage.FromStream(strumien), x, y, szer, wys);
            }
            else
            {
                // The image is drawn stretched to the given width and height.
                e.Graphics.DrawImage(par_obraz, x, y, szer, wys);
            }
        }
        #endregion Rysowanie
    }
}
