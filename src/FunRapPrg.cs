/*
 * Builds and prints reports for the application's list screens. Szablony fills a ListView with the
 * templates offered for a screen mask, and Parametry fills a DataGridView with the options of the
 * chosen template. Drukuj then renders one page through FunRapSys onto both a System.Drawing print
 * page and a PdfSharp XGraphics surface. The option names added by Parametry are the names later
 * read back with FunRapSys.ParametrOdczyt by the printing methods, so renaming an option on one
 * side breaks the other. Page drawing moves the shared vertical cursor FunRapSys.wsp_y and passes
 * a continuation flag through every print call. RaportPole and WyliczPole turn stored ids and
 * symbolic # fields into display text, partly by running their own SQL through FunBaza.
 */
using System;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using PdfSharp.Drawing;

namespace Ixvanix
{
    /// <summary>
    /// Keeps no state of its own. Layout position and text styles live in FunRapSys, and query
    /// execution goes through FunBaza.
    /// </summary>
    public static class FunRapPrg
    {
        #region Szablony

        /// <summary>
        /// Fills the template list for one screen mask by exact, case-sensitive comparison, so
        /// "widpar" and "WIDPAR" are different masks. A mask matched by no branch leaves the list
        /// empty.
        /// </summary>
        public static void Szablony(ListView lista, string maska, ParametryRaportu par_rap)
        {
            // Clearing first means a second call for another mask replaces the list instead of
            // appending to it.
            lista.Items.Clear();

            //----------------------------------------------------------------------------------------
            // Dokumenty
            //----------------------------------------------------------------------------------------
            if (maska == "FADOK")
            {

                // The first argument is the template id that Parametry and the Raport methods
                // later receive as szablon. The second is the kind ("Dokument", "Kartoteka",
                // "Adres", "Grafika") that selects the branch in Parametry and RaportKartoteka.
                // "P" or "L" is stored as orientation text.
                DodajSzablon(lista, "Dokument1", "Dokument", "P", "Szablon standardowy");

                DodajSzablon(lista, "Kartoteka1", "Kartoteka", "L", "Dane dokumentu, kontrahent, magazyn, komisja, wartość");

                DodajSzablon(lista, "Kartoteka2", "Kartoteka", "P", "Dane dokumentu, kontrahent, adres, podstawa, przeznaczenie, wartość, ceny");

                DodajSzablon(lista, "Kartoteka3", "Kartoteka", "L", "Dane dokumentu, zatwierdził, kontrahent, wartosc, podstawa, przeznaczenie");

            }


            //----------------------------------------------------------------------------------------
            // Konrtrahenci
            //----------------------------------------------------------------------------------------
            else if (maska == "SWKON")
            {
                DodajSzablon(lista, "Kontrahenci1", "Kartoteka", "P", "Nr, Grupa, Nazwa adres kontrahenta");
                DodajSzablon(lista, "Kontrahenci2", "Kartoteka", "L", "Nr, Grupa, Nazwa adres kontrahenta, uwagi");
                // "Dokument1" and "Adres1" recur under several masks, so a template id is unique
                // only together with its mask, and the mask decides what is printed.
                DodajSzablon(lista, "Dokument1", "Dokument", "P", "Informacja o kontrahencie");
                DodajSzablon(lista, "Adres1", "Adres", "P", "Adres na kopercie");
            }


            //----------------------------------------------------------------------------------------
            // Przedstawiciele
            //----------------------------------------------------------------------------------------
            else if (maska == "SWPRZ")
            {
                DodajSzablon(lista, "Przedstawiciele1", "Kartoteka", "P", "Nr, grupa, nazwa, siedziba, telefon, e-mial, www");
                DodajSzablon(lista, "Przedstawiciele2", "Kartoteka", "L", "Nr, grupa, nazwa, siedziba, kontrahent, kontakt");
                DodajSzablon(lista, "Dokument1", "Dokument", "P", "Informacja o przedstawicielu kontrahenta");
                DodajSzablon(lista, "Adres1", "Adres", "P", "Adres na kopercie");
            }

            //----------------------------------------------------------------------------------------
            // Pracownicy
            //----------------------------------------------------------------------------------------
            else if (maska == "SWPRA")
            {
                DodajSzablon(lista, "Pracownicy1", "Kartoteka", "P", "Nr, Grupa, Nazwa (Nazwisko i imie), Pokój, Telefon, Komórka, Uwagi");
                DodajSzablon(lista, "Dokument1", "Dokument", "P", "Informacja o pracowniku");
            }

            //----------------------------------------------------------------------------------------
            // widparam
            //----------------------------------------------------------------------------------------
            else if (maska == "widpar")
            {
                // The order of these calls is the display order, which is why WidokParam4 appears
                // before WidokParam2.
                DodajSzablon(lista, "WidokParam1", "Kartoteka", "P", "Dane dokumentu, nazwa pola, wartość, wprowadził");
                DodajSzablon(lista, "WidokParam4", "Kartoteka", "P", "Dane dokumentu, nazwa kontrahenta, nazwa pola, wartość");
                DodajSzablon(lista, "WidokParam2", "Kartoteka", "P", "Dane rejestracji, nazwa pola, wartość, wprowadził");
                DodajSzablon(lista, "WidokParam3", "Kartoteka", "P", "Dane dokumentu, rejestracji, nazwa pola, wartość, wprowadził");
            }

            //----------------------------------------------------------------------------------------
            // widwpl
            //----------------------------------------------------------------------------------------
            else if (maska == "widwpl")
            {
                // These ids repeat the WidokParam names of the widpar mask. Drukuj sends only the
                // widpoz mask to RaportPozycje, which is where WidokParam1 and WidokParam2 are
                // matched.
                DodajSzablon(lista, "WidokParam1", "Kartoteka", "P", "Dane dokumentu, nazwa kontrahenta, kwota, data wpłaty");
                DodajSzablon(lista, "WidokParam2", "Kartoteka", "P", "Dane dokumentu, nazwa kontrahenta, kwota, data wpłaty, uwagi");
            }

            //----------------------------------------------------------------------------------------
            // widpoz - Pozycje 
            //----------------------------------------------------------------------------------------
            else if (maska == "widpoz")
            {
                // RaportPozycje matches WidokParam1 and WidokParam2 under this mask and prints
                // these column sets.
                DodajSzablon(lista, "WidokParam1", "Kartoteka", "P", "Dane dokumentu, nazwa towaru, usługi, ilość, jm, uwagi");

                DodajSzablon(lista, "WidokParam2", "Kartoteka", "P", "Dane dokumentu, nazwa kontrahenta, nazwa towaru, usługi, ilość, jm, uwagi");

            }

            //----------------------------------------------------------------------------------------
            // widsta - Stawki 
            //----------------------------------------------------------------------------------------
            else if (maska == "widsta")
            {
                DodajSzablon(lista, "WidokParam1", "Kartoteka", "P", "Dane dokumentu, wartość netto, stawka vat, wartość brutto, uwagi");

                DodajSzablon(lista, "WidokParam2", "Kartoteka", "P", "Dane dokumentu, nazwa kontrahenta, wartość netto, stawka vat, wartość brutto, uwagi");

            }

            //----------------------------------------------------------------------------------------
            // widplk - Pliki 
            //----------------------------------------------------------------------------------------
            else if (maska == "widplk")
            {
                DodajSzablon(lista, "WidokPliki1", "Kartoteka", "P", "Dane dokumentu, nazwa pliku, typ, dodał, data");
                DodajSzablon(lista, "WidokPliki2", "Kartoteka", "P", "Dane rejestracji, nazwa pliku, typ, dodał, data");
                DodajSzablon(lista, "WidokPliki3", "Kartoteka", "P", "Dane dokumentu, rejestracji, nazwa pliku, typ, dodał, data");
            }

            //----------------------------------------------------------------------------------------
            // REJZAK
            //----------------------------------------------------------------------------------------
            else if (maska == "REJZAK")
            {
                DodajSzablon(lista, "RejestryZak1", "Kartoteka", "P", "Nr, Grupa, Symbol, Nazwa, Szablon numeru, Zerowanie numeru");
            }


            //----------------------------------------------------------------------------------------
            // DOKZAK
            //----------------------------------------------------------------------------------------
            else if (maska == "DOKZAK")
            {
                DodajSzablon(lista, "DokumentZak1", "Kartoteka", "P", "Nr, Grupa, Symbol, Nazwa, Rejestr");
            }



            //----------------------------------------------------------------------------------------
            // USERS
            //----------------------------------------------------------------------------------------
            else if (maska == "USERS")
            {
                DodajSzablon(lista, "Użytkownicy1", "Kartoteka", "P", "Nr, Grupa, Login, Admin, Pokój, Telefon");
            }

            //----------------------------------------------------------------------------------------
            // GRPREJZAK
            //----------------------------------------------------------------------------------------
            else if (maska == "GRPREJZAK")
            {
                DodajSzablon(lista, "GrupyRejKor1", "Kartoteka", "P", "Nr, Nazwa grupy");
            }


            //----------------------------------------------------------------------------------------
            // GRPUSERS
            //----------------------------------------------------------------------------------------
            else if (maska == "GRPUSERS")
            {
                DodajSzablon(lista, "GrupyUżytkow1", "Kartoteka", "P", "Nr, Nazwa grupy");
            }



            //----------------------------------------------------------------------------------------
            // STATISTICS 
            //----------------------------------------------------------------------------------------
            else if (maska == "STATREJ")
            {
                DodajSzablon(lista, "StatystakaRej1", "Kartoteka", "L", "Grupa rejestrów, nazwa rejestru, liczba wprowadzonych dokumentów");
            }

            else if (maska == "STATDOK")
            {
                DodajSzablon(lista, "StatystakaDok", "Kartoteka", "L", "Nazwa rejestru, Nazwa dokumentu, liczba dokumentów");
            }

            else if (maska == "STATUSERS")
            {
                DodajSzablon(lista, "StatystakaUżyt", "Kartoteka", "L", "Grupa użytkowników, Nazwa użytkownika, liczba dokumentów");
            }

            //----------------------------------------------------------------------------------------
            // GRAFIKA
            //----------------------------------------------------------------------------------------
            else if (maska.Substring(0, 4) == "GRAF")
            {
                // Control reaches this prefix test only after every exact comparison above has
                // failed. It needs a mask of at least four characters, because Substring(0, 4)
                // throws ArgumentOutOfRangeException on a shorter string.
                DodajSzablon(lista, "Plik1", "Grafika", "P", "Dane dokumentu, grafika");
            }

        }

        /// <summary>
        /// Column order follows the order of the Add calls: Text (the kind) is the first column,
        /// then the description, then the orientation. The template id goes only into Tag, so
        /// callers must read the id from Tag and not from the visible text.
        /// </summary>
        private static void DodajSzablon(ListView lista, string par_szablon, string par_rodzaj, string par_orientacja, string par_nazwa)
        {
            ListViewItem it = new ListViewItem();
            it.Tag = par_szablon;
            it.Text = par_rodzaj;
            it.SubItems.Add(par_nazwa);
            it.SubItems.Add(par_orientacja);
            lista.Items.Add(it);
        }

        #endregion

        #region Parametry

        /// <summary>
        /// Clears the grid, adds the option rows that match the mask, kind and template, and then
        /// appends the envelope rows when the kind is "Adres". Every row name here must match a
        /// name read by FunRapSys.ParametrOdczyt in the printing methods, for example "podpis",
        /// "kopie", "notatki", "ramki" or "aprzes".
        /// </summary>
        public static void Parametry(DataGridView grid, string maska, string rodzaj, string szablon, ParametryRaportu parrap, string par_drukarka)
        {
            // Clearing first keeps options from a previously chosen template from mixing with the
            // new set.
            grid.Rows.Clear();

            //---------------------------------------------
            // Dokumenty - FADOK
            //---------------------------------------------
            if (maska == "FADOK")
            {
                if (rodzaj == "Kartoteka")
                {
                    // The choices are separated by semicolons. The current selection rows are
                    // carried in parrap.rej_docs, so the range choice can refer to either the
                    // whole list or only the selected rows.
                    FunRapSys.ParametrDodaj(grid, maska, "@dok_id", "Zakres drukowania", "Lista", "Kartoteka;Zaznaczone wiersze", "", "", parrap.rej_docs);
                    // Because the choices are split on semicolons, "Udostępnił, Potwierdzam
                    // otrzymanie" is a single choice. DrukujElement later splits that choice on
                    // its comma into two signature labels.
                    FunRapSys.ParametrDodaj(grid, maska, "podpis", "Linia podpisu", "Lista", "(brak);Utworzył;Udostępnił, Potwierdzam otrzymanie", "", "", "");
                }

                if (rodzaj == "Dokument")
                {
                    // RaportDokument reads this option. "Oryginał + Kopia" only has an effect
                    // together with parrap.filtr being "1/2" or "2/2".
                    FunRapSys.ParametrDodaj(grid, maska, "kopie", "Oznaczenie egzemplarza", "Lista", "(brak);Oryginał;Kopia;Oryginał + Kopia", "(brak)", "", "");

                    if (szablon == "Dokument1")
                    {
                        FunRapSys.ParametrDodaj(grid, maska, "notatki", "Drukuj notatki", "Tak/Nie", "", "Nie", "", "");
                        // For documents, DrukujElement counts the comma-separated parts of the
                        // chosen value and takes the labels from the document symbol, not from
                        // these words. "Wystawił, Zatwierdził, Dostarczył" therefore means three
                        // signature boxes.
                        FunRapSys.ParametrDodaj(grid, maska, "podpis", "Linia podpisu", "Lista", "(brak);Wystawił;Wystawił, Zatwierdził;Wystawił, Zatwierdził, Dostarczył;Wystawił, Zatwierdził, Dostarczył, Przyjął", "Wystawił", "", "");
                    }

                }

                if (rodzaj == "Adres")
                {
                    // In the envelope range option the two choices come in the opposite order from
                    // the Kartoteka variant above.
                    FunRapSys.ParametrDodaj(grid, maska, "$dok_id", "Zakres drukowania", "Lista", "Zaznaczone wiersze;Kartoteka", "", "", parrap.rej_docs);
                }

            }

            //---------------------------------------------
            // Rejestry 
            //---------------------------------------------
            else if (maska == "RPZAK")
            {
                // Each register field is a free-text filter row whose name starts with '#'. The
                // type text carries the maximum length in brackets, for example "Tekst[50]".
                FunRapSys.ParametrDodaj(grid, maska, "#r__nazwa", "Symbol rejestru", "Tekst[50]", "", "", "", "");
                FunRapSys.ParametrDodaj(grid, maska, "#rej_numer", "Lp. rejestru", "Tekst[50]", "", "", "", "");
                FunRapSys.ParametrDodaj(grid, maska, "#rej_data", "Data rejestracji", "Text[10]", "", "", "", "");
                FunRapSys.ParametrDodaj(grid, maska, "#sd__symbol", "Symbol dokumentu", "Tekst[10]", "", "", "", "");
                FunRapSys.ParametrDodaj(grid, maska, "#dok_numer", "Numer dokumentu", "Tekst[50]", "", "", "", "");
                FunRapSys.ParametrDodaj(grid, maska, "#dok_data", "Data dokumentu", "Data", "", "", "", "");
                FunRapSys.ParametrDodaj(grid, maska, "#dok_dotyczy", "Dotyczy", "Tekst[50]", "", "", "", "");
                FunRapSys.ParametrDodaj(grid, maska, "#dok_uwagi", "Pole 2", "Tekst[50]", "", "", "", "");
                FunRapSys.ParametrDodaj(grid, maska, "#u0__symbol", "Wprowadził (symbol)", "Tekst[10]", "", "", "", "");
                FunRapSys.ParametrDodaj(grid, maska, "#do__symbol", "Dostawca (symbol)", "Tekst[10]", "", "", "", "");
                FunRapSys.ParametrDodaj(grid, maska, "#u2__symbol", "Odbiorca (symbol)", "Tekst[10]", "", "", "", "");
                FunRapSys.ParametrDodaj(grid, maska, "podpis", "Linia podpisu", "Lista", "(brak);Utworzył;Udostępnił, Potwierdzam otrzymanie", "", "", "");
            }

            //---------------------------------------------
            // Kontrahenci - SWKON
            //---------------------------------------------
            else if (maska == "SWKON")
            {
                if (rodzaj == "Dokument")
                {
                    // Adds the option whose "Tak" or "Nie" value controls printing the
                    // contractor's representatives on the contractor sheet.
                    FunRapSys.ParametrDodaj(grid, maska, "przedstawiciele", "Drukuj przedstawicieli kontrahenta", "Tak/Nie", "", "Tak", "", "");
                    FunRapSys.ParametrDodaj(grid, maska, "podpis", "Linia podpisu", "Lista", "(brak);Utworzył;Udostępnił, Potwierdzam otrzymanie", "", "", "");
                }

                else if (rodzaj == "Kartoteka")
                {
                    // The key name "@s.kon_id" differs from "@dok_id" because each screen
                    // addresses its own id column.
                    FunRapSys.ParametrDodaj(grid, maska, "@s.kon_id", "Zakres drukowania", "Lista", "Kartoteka;Zaznaczone wiersze", "", "", parrap.rej_docs);
                    FunRapSys.ParametrDodaj(grid, maska, "podpis", "Linia podpisu", "Lista", "(brak);Utworzył;Udostępnił, Potwierdzam otrzymanie", "", "", "");
                }

                else if (rodzaj == "Adres")
                {
                    FunRapSys.ParametrDodaj(grid, maska, "$kon_id", "Zakres drukowania", "Lista", "Zaznaczone wiersze;Kartoteka", "", "", parrap.rej_docs);
                }

            }

            //---------------------------------------------
            // Przedstawiciele - SWPRZ
            //---------------------------------------------
            else if (maska == "SWPRZ")
            {
                if (rodzaj == "Dokument")
                {
                    FunRapSys.ParametrDodaj(grid, maska, "podpis", "Linia podpisu", "Lista", "(brak);Utworzył;Udostępnił, Potwierdzam otrzymanie", "", "", "");
                }

                else if (rodzaj == "Kartoteka")
                {
                    FunRapSys.ParametrDodaj(grid, maska, "@s.przed_id", "Zakres drukowania", "Lista", "Kartoteka;Zaznaczone wiersze", "", "", parrap.rej_docs);
                }

                else if (rodzaj == "Adres")
                {
                    FunRapSys.ParametrDodaj(grid, maska, "$przed_id", "Zakres drukowania", "Lista", "Zaznaczone wiersze;Kartoteka", "", "", parrap.rej_docs);
                }
            }

            //---------------------------------------------
            // Pracownicy - SWPRA
            //---------------------------------------------
            else if (maska == "SWPRA")
            {
                if (rodzaj == "Dokument")
                {
                    FunRapSys.ParametrDodaj(grid, maska, "podpis", "Linia podpisu", "Lista", "(brak);Utworzył;Udostępnił, Potwierdzam otrzymanie", "", "", "");
                }

                else if (rodzaj == "Kartoteka")
                {
                    FunRapSys.ParametrDodaj(grid, maska, "@s.user_id", "Zakres drukowania", "Lista", "Kartoteka;Zaznaczone wiersze", "", "", parrap.rej_docs);
                }
            }

            //---------------------------------------------
            // WIDPAR, WIDPLK, WIDSTA, WIDPOZ, WIDWPL
            //---------------------------------------------
            else if (maska == "widpar" | maska == "widplk" | maska == "widpoz" | maska == "widsta" | maska == "widwpl")
            {
                if (rodzaj == "Kartoteka")
                {
                    // Only list printing gets a range choice. The signature row below is added for
                    // every kind of these five masks.
                    FunRapSys.ParametrDodaj(grid, maska, "@dok_id", "Zakres drukowania", "Lista", "Kartoteka;Zaznaczone wiersze", "", "", parrap.rej_docs);
                }

                FunRapSys.ParametrDodaj(grid, maska, "podpis", "Linia podpisu", "Lista", "(brak);Utworzył;Udostępnił, Potwierdzam otrzymanie", "", "", "");
            }

            //---------------------------------------------
            //REJZAK, DOKZAK, USERS, GRPREJZA, GRPUSERS, 
            //---------------------------------------------
            else if (maska == "REJZAK" | maska == "DOKZAK" | maska == "USERS" | maska == "GRPREJZAK" | maska == "GRPUSERS")
            {
                // These dictionary and user screens offer nothing but the signature line.
                FunRapSys.ParametrDodaj(grid, maska, "podpis", "Linia podpisu", "Lista", "(brak);Utworzył;Udostępnił, Potwierdzam otrzymanie", "", "", "");
            }

            //---------------------------------------------
            //STATREJ, STATDOK, STATUSERS
            //---------------------------------------------
            else if (maska == "STATREJ" | maska == "STATDOK" | maska == "STATUSERS")
            {
                FunRapSys.ParametrDodaj(grid, maska, "podpis", "Linia podpisu", "Lista", "(brak);Utworzył;Udostępnił, Potwierdzam otrzymanie", "", "", "");
            }

            //---------------------------------------------
            // Grafika - GRAF
            //---------------------------------------------
            else if (maska.Substring(0, 4) == "GRAF")
            {
                // Every GRAF mask except GRAFUSERS can print the document signature. Users have no
                // document, so that row is left out for them.
                if (maska != "GRAFUSERS")
                {
                    FunRapSys.ParametrDodaj(grid, maska, "rejestr", "Drukuj sygnaturę dokumentu", "Tak/Nie", "", "Tak", "", "");
                }

                FunRapSys.ParametrDodaj(grid, maska, "nazwa", "Drukuj nazwę załącznika", "Tak/Nie", "", "Tak", "", "");
                // The default "Nie" means the graphic is stretched unless the user asks to keep
                // its proportions.
                FunRapSys.ParametrDodaj(grid, maska, "skala", "Zachowaj proporcje grafiki", "Tak/Nie", "", "Nie", "", "");
            }



            //---------------------------------------------
            // Adres
            //---------------------------------------------
            if (rodzaj == "Adres")
            {
                // This test is a separate if and not part of the chain above. For FADOK, SWKON and
                // SWPRZ with kind "Adres", the twelve envelope rows come after the range row added
                // above. The values "0,0" and "(auto)" are exactly the ones RaportAdresRamka
                // treats as "keep the computed layout".
                FunRapSys.ParametrDodaj(grid, maska, "adresat", "Drukuj dane adresata", "Tak/Nie", "Tak", "", "", "");
                FunRapSys.ParametrDodaj(grid, maska, "nadawca", "Drukuj dane nadawcy", "Tak/Nie", "Tak", "", "", "");
                FunRapSys.ParametrDodaj(grid, maska, "oplata", "Drukuj sygnaturę opłaty", "Tak/Nie", "Nie", "", "", "");
                // The offset format is "X,Y" in millimetres. RaportAdresRamka splits it at the
                // first comma and converts each positive part to hundredths of an inch.
                FunRapSys.ParametrDodaj(grid, maska, "aprzes", "Adresat - przes. X,Y [mm] (0,0=auto)", "Tekst[10]", "0,0", "", "", "");
                FunRapSys.ParametrDodaj(grid, maska, "afont", "Adresat - wielkość czcionki", "Lista", "(auto);10;12;14;16;18;22;26;32;48", "", "", "");
                // The label holds a line break so the grid shows the Shift+Enter hint on a second
                // line. The entered text keeps its own line breaks when it is drawn.
                FunRapSys.ParametrDodaj(grid, maska, "nnazwa", "Nadawca - nazwa, adres\n(nowa linia - Shift+Enter)", "Tekst[255]", "", "", "", "");
                FunRapSys.ParametrDodaj(grid, maska, "nprzes", "Nadawca - przes. X,Y [mm] (0,0=auto)", "Tekst[10]", "0,0", "", "", "");
                FunRapSys.ParametrDodaj(grid, maska, "nfont", "Nadawca - wielkość czcionki", "Lista", "(auto);6;7;8;9;10;12;14;16;18", "", "", "");
                FunRapSys.ParametrDodaj(grid, maska, "onazwa", "Opłata - tekst sygnatury\n(nowa linia - Shift+Enter)", "Tekst[255]", "", "", "", "");
                FunRapSys.ParametrDodaj(grid, maska, "oprzes", "Opłata - przes. X,Y [mm] (0,0=auto)", "Tekst[10]", "0,0", "", "", "");
                FunRapSys.ParametrDodaj(grid, maska, "ofont", "Opłata - wielkość czcionki", "Lista", "(auto);6;7;8;9;10;12;14;16;18", "", "", "");
                FunRapSys.ParametrDodaj(grid, maska, "ramki", "Pokaż ramki tekstów", "Tak/Nie", "Nie", "", "", "");
            }

        }

        #endregion Parametry

        /// <summary>
        /// Draws the header and footer for every mask, then chooses the page body by parrap.maska:
        /// FADOK and RPZAK go to RaportKartoteka, and widpoz goes to RaportPozycje. Any other mask
        /// gets only the header and footer, and the method returns false. Otherwise the body
        /// method's bool result is returned unchanged.
        /// </summary>
        public static bool Drukuj(string par_rodzaj, string par_szablon, int par_strona, bool par_dzielwiersz, DataGridView grid,
            PrintPageEventArgs e, XGraphics gfx, ParametryRaportu parrap, ParametryDruku pardruk, OleDbDataReader par_rd, OleDbDataReader par_rdsum, string par_filtr)
        {
            bool dalej;
            int przespion;

            //Obsługa przesunięcia w pionie od góry w kartotece w milimetrach (tylko dokument)
            przespion = 0;
            // The vertical shift applies only to kind "Dokument" with template "Dokument2". It is
            // entered in millimetres and converted to hundredths of an inch, the default unit of
            // System.Drawing printing: 10 mm gives 10 / 25.4 * 100 = 39.37, rounded to 39. A value
            // that does not parse leaves 0, and the conversion is then skipped.
            if (par_rodzaj == "Dokument" & par_szablon == "Dokument2")
            {
                int.TryParse(FunRapSys.ParametrOdczyt("przespion", grid), out przespion);
                if (przespion != 0)
                {
                    przespion = (Int32)Math.Round(przespion / 25.4f * 100f);
                }
            }

            //Obsługa drukowania nagłówka
            dalej = (FunRapSys.ParametrOdczyt("naglowek", grid) == "Nie");
            // Here dalej is true only when the "naglowek" option reads exactly "Nie", so an empty
            // or missing value gives false. The local is reused for the footer and does not feed
            // the body's continuation flag.
            FunRapSys.RaportNaglowek(par_rodzaj, dalej, przespion, par_strona, e, gfx);


            //Obsługa drukowania stopki
            dalej = (FunRapSys.ParametrOdczyt("stopka", grid) == "Nie");
            // The footer flag is derived the same way from the "stopka" option before the body is
            // drawn, so the footer is placed regardless of how far the body gets.
            FunRapSys.RaportStopka(par_rodzaj, dalej, par_strona, e, gfx);


            if (parrap.maska == "FADOK")
            {
                return RaportKartoteka(par_rodzaj, par_szablon, par_strona, par_dzielwiersz, grid, e, gfx, parrap, pardruk, par_rd,
                    par_rdsum, par_filtr);
            }

            if (parrap.maska == "RPZAK")
            {
                return RaportKartoteka(par_rodzaj, par_szablon, par_strona, par_dzielwiersz, grid, e, gfx, parrap, pardruk, par_rd, par_rdsum, par_filtr);
            }

            // The && short-circuits, so RaportPozycje runs only for widpoz, and every unmatched
            // mask returns false.
            return (parrap.maska == "widpoz" && RaportPozycje(par_rodzaj, par_szablon, par_strona, par_dzielwiersz, grid, e, gfx, parrap,
                par_rd, par_rdsum, par_filtr));
        }

        #region RaportKartoteka
        /// <summary>
        /// Prints the body of a list, a document or an envelope. The local dalej starts true and is
        /// replaced by the result of each print call. The method returns its negation, so false
        /// when everything fitted. "Dokument" and "Adres" return the result of their own helper. A
        /// kind matched by no branch returns false without printing.
        /// </summary>
        private static bool RaportKartoteka(string par_rodzaj, string par_szablon, int par_strona, bool par_dzielwiersz, DataGridView grid,
            PrintPageEventArgs e, XGraphics gfx, ParametryRaportu parrap, ParametryDruku pardruk, OleDbDataReader rd, OleDbDataReader rdsum, string filtr)
        {
            bool dalej;        //Przerwanie drukowania reportu (użytkownik)
            int lp;

            dalej = true;
            // lp numbers the printed elements. Title lines pass 0, while the filter line and the
            // table take running numbers because lp is passed by ref into DrukujRapTabele.
            lp = 1;

            var listaKolumn = new System.Collections.Generic.List<FunRapSys.Kolumna>();

            if (par_rodzaj == "Kartoteka")
            {
                dalej = FunRapSys.DrukujText("Tytul0", 0, 100, 0, parrap.tytul, e, gfx, dalej, 0);

                // The cleaned subtitle is written back into parrap, so "Magazyn\Dział" becomes
                // "Magazyn / Dział". Running this again on a later page changes nothing, because
                // no backslash is left.
                parrap.podtytul = parrap.podtytul.Replace("\\", " / ");
                dalej = FunRapSys.DrukujText("Tytul1", 0, 100, 0, parrap.podtytul, e, gfx, dalej, 0);

                dalej = FunRapSys.DrukujOdstep("Odstep", e, dalej, 0);

                // The filter text is printed as given and labelled "Filtr:", so an empty filter
                // still prints the label.
                dalej = FunRapSys.DrukujText("Normal", 0, 100, 0, "Filtr: " + filtr, e, gfx, dalej, lp++);

                if (par_szablon == "Kartoteka1")
                {
                    // The width argument mixes "0", percentages and plain numbers, and
                    // FunRapSys.TabKolAdd interprets them. The field names are reader column
                    // names, so the query behind rd must return symbol, numer, data, kon_nazwa,
                    // kon_adres and razem.
                    FunRapSys.TabKolAdd(listaKolumn, "Dokum.", "0", "symbol", "text");
                    FunRapSys.TabKolAdd(listaKolumn, "Nr dokumentu", "0", "numer", "prawo");
                    FunRapSys.TabKolAdd(listaKolumn, "Data wyst.", "0", "data", "data");
                    FunRapSys.TabKolAdd(listaKolumn, "Nazwa kontrahenta / wydziału / magazynu", "50%", "kon_nazwa", "text");
                    FunRapSys.TabKolAdd(listaKolumn, "Adres kontrahenta / do magazynu / Komisja", "50%", "kon_adres", "text");
                    FunRapSys.TabKolAdd(listaKolumn, "Wartość", "100", "razem", "waluta");

                    dalej = FunRapSys.DrukujRapTabele(0, 100, 0, par_dzielwiersz, listaKolumn, e, gfx, dalej, rd, rdsum, 0, ref lp);
                }


                else if (par_szablon == "Kartoteka2")
                {
                    // Each pipe-separated header part pairs by position with the field and format
                    // at the same position. For example, "Data wyst." goes with data/data and
                    // "Zatwierdził" with zatwierdzil/text.
                    FunRapSys.TabKolAdd(listaKolumn, "Dokument|Nr dokumentu", "0", "symbol|numer", "text|lewo");
                    FunRapSys.TabKolAdd(listaKolumn, "Data wyst.|Zatwierdził", "0", "data|zatwierdzil", "data|text");
                    FunRapSys.TabKolAdd(listaKolumn, "Podstawa|Preznaczenie", "35%", "podstawa|przeznaczenie", "text|text");
                    FunRapSys.TabKolAdd(listaKolumn, "Nazwa/Wydział/Magazyn|Adres/Do magazynu/Komisja", "65%", "kon_nazwa|kon_adres", "text|text");
                    FunRapSys.TabKolAdd(listaKolumn, "Wartość|Ceny", "100", "razem|ceny", "waluta|text");

                    dalej = FunRapSys.DrukujRapTabele(0, 100, 0, par_dzielwiersz, listaKolumn, e, gfx, dalej, rd, rdsum, 0, ref lp);
                }


                else if (par_szablon == "Kartoteka3")
                {
                    FunRapSys.TabKolAdd(listaKolumn, "Dokum.", "0", "symbol", "text");
                    FunRapSys.TabKolAdd(listaKolumn, "Nr dokumentu", "0", "numer", "prawo");
                    FunRapSys.TabKolAdd(listaKolumn, "Data wyst.", "0", "data", "data");
                    FunRapSys.TabKolAdd(listaKolumn, "Nazwa kontrahenta", "25%", "kon_nazwa", "text");
                    FunRapSys.TabKolAdd(listaKolumn, "Wartość", "10%", "razem", "waluta");
                    FunRapSys.TabKolAdd(listaKolumn, "Podstawa wystawienia", "15%", "podstawa", "text");
                    FunRapSys.TabKolAdd(listaKolumn, "Przeznaczenie", "18%", "przeznaczenie", "text");

                    dalej = FunRapSys.DrukujRapTabele(0, 100, 0, par_dzielwiersz, listaKolumn, e, gfx, dalej, rd, rdsum, 0, ref lp);
                }

                // An empty document symbol sends DrukujElement to its list branch, where the words
                // of the chosen option become the signature labels.
                dalej = DrukujElement("podpis", "", "", "", grid, e, gfx, dalej, ref lp);

            }
            else if (par_rodzaj == "Dokument")
            {
                // RaportDokument opens its own reader on mag_dokumenty for parrap.dok_id, so the
                // reader passed in is not used for a document page.
                return RaportDokument(par_szablon, par_strona, par_dzielwiersz, grid, e, gfx, parrap, rd);
            }
            else if (par_rodzaj == "Adres")
            {
                // This Read only checks that the incoming reader has a row. Its values are not
                // used; the address is read from mag_dokumenty by parrap.dok_id.
                if (!rd.Read())
                {
                    dalej = FunRapSys.DrukujText("Text", 0, 100, 0, "Brak danych. Raport nie może zostać utworzony.", e, gfx, dalej, lp++);
                    return false;
                }

                // The lookup is stored in parrap.komenda and then replaces the local reader
                // variable.
                parrap.komenda = "SELECT * FROM mag_dokumenty WHERE dok_id = " + parrap.dok_id.ToString();
                rd = FunBaza.ExecuteReader(parrap.komenda);
                if (rd.Read())
                {
                    string par_nazwa = rd["kon_nazwa"].ToString();
                    string par_ulica = rd["kon_adres"].ToString();
                    // The city line is the postcode, a space and the city, so "12-345" and
                    // "Miasto" give "12-345 Miasto". With an empty postcode the line starts with a
                    // space.
                    string par_miasto = rd["kon_kodpocz"].ToString() + " " + rd["kon_miasto"].ToString();
                    // The reader is closed before drawing because the three strings already hold
                    // everything RaportAdres needs. If no row is found, control falls through to
                    // return !dalej, which is false.
                    rd.Close();
                    return RaportAdres(par_szablon, par_strona, grid, e, gfx, parrap, pardruk, par_nazwa, par_ulica, par_miasto);
                }
                rd.Close();
            }

            return !dalej;
        }


        //Raport - adres na kopercie
        private static bool RaportAdres(string par_szablon, int par_strona, DataGridView grid, PrintPageEventArgs e, XGraphics gfx, ParametryRaportu parrap, ParametryDruku pardruk, string par_nazwa, string par_ulica, string par_miasto)
        {

            // Lays out up to three text boxes on an envelope page: the addressee is always drawn,
            // the sender when "nadawca" is "Tak", and the postage signature when "oplata" is
            // "Tak". Each box gets a default position and size as fractions of the paper, and
            // RaportAdresRamka then applies the user's offset and font overrides. dalej is never
            // changed, so the method always returns false.
            int okno_adres_przes_lewo;
            int okno_adres_przes_gora;
            int okno_adres_szer;
            int okno_adres_wys;
            int font_size;
            string pokaz_ramki;

            int strona_wys;
            int strona_szer;
            string par_przesuniecie;
            string par_font;
            bool dalej = true;


            //Szerokość i wysokość strony
            int printableAreaLocationLeft = Point.Round(e.PageSettings.PrintableArea.Location).X;
            int printableAreaLocationTop = Point.Round(e.PageSettings.PrintableArea.Location).Y;
            int printableAreaSizeWidth = e.PageSettings.PrintableArea.Size.ToSize().Width;
            int printableAreaSizeHeight = e.PageSettings.PrintableArea.Size.ToSize().Height;



            // The printable-area values are used only for the red frame drawn when "ramki" is
            // "Tak". They do not move the text boxes.
            int strona_lewy = printableAreaLocationLeft;
            int strona_gora = printableAreaLocationTop;
            int strona_szer_1 = printableAreaSizeWidth;
            int strona_wys_1 = printableAreaSizeHeight;

            //Przeksztalcenie jak pejzaz
            if (e.PageSettings.Landscape) {

                // For landscape the printable area is turned into portrait terms. Left takes the
                // old top, and top becomes the margin remaining at the right edge of the paper
                // width. With paper width 827, printable left 25 and printable width 777, top =
                // 827 - (777 + 25) = 25. Width and height are swapped.
                strona_lewy = printableAreaLocationTop;
                strona_gora = e.PageSettings.PaperSize.Width - (printableAreaSizeWidth + printableAreaLocationLeft);
                strona_szer_1 = printableAreaSizeHeight;
                strona_wys_1 = printableAreaSizeWidth;

            }


            //Ramka okna
            pokaz_ramki = FunRapSys.ParametrOdczyt("ramki", grid);
            if (pokaz_ramki == "Tak")
            {
                e.Graphics.DrawRectangle(new System.Drawing.Pen(System.Drawing.Color.Red), strona_lewy, strona_gora, strona_szer_1, strona_wys_1);
            }

            //=========================================================================
            // Adresat

            strona_wys = e.PageSettings.PaperSize.Height;
            // PaperSize reports hundredths of an inch, so on A4 these are about 827 wide and 1169
            // high, and every default below is a fraction of them.
            strona_szer = e.PageSettings.PaperSize.Width;

            //Przesunięcie lewego górnego rogu okna z wartości domyślnych
            okno_adres_przes_gora = (Int32)(0.5 * strona_wys);
            okno_adres_przes_lewo = (Int32)(0.5 * strona_szer);

            //Wymiary okna
            okno_adres_wys = (Int32)(0.4 * strona_wys);
            okno_adres_szer = (Int32)(0.4 * strona_szer);

            // For the A4 example: top 584, left 413, height 467, width 330. The font size is 467 /
            // 22 = 21.2, cut to 21 by the integer cast.
            font_size = (Int32)(okno_adres_wys / 22f);

            //Obsługa przesunięcia adresata dodatkowego (albo domyślnego ->0,0)
            par_przesuniecie = FunRapSys.ParametrOdczyt("aprzes", grid);

            //Obsługa fontu adresata dodatkowego (albo domyślnego -> "(auto)")
            par_font = FunRapSys.ParametrOdczyt("afont", grid);

            //Drukowanie go
            string par_tekst = par_nazwa + "\n" + par_ulica + "\n" + par_miasto;
            // RaportAdresRamka names its first four parameters lewo, gora, szer, wys, while this
            // call passes gora, lewo, wys, szer. Inside the callee, "przes_lewo" therefore holds
            // 584, "przes_gora" holds 413, "szer" holds 467 and "wys" holds 330 in the A4 example.
            // The same positional mapping applies to the two calls below.
            RaportAdresRamka(okno_adres_przes_gora, okno_adres_przes_lewo, okno_adres_wys, okno_adres_szer, font_size, pokaz_ramki,
                strona_wys, strona_szer, par_przesuniecie, par_font, e, gfx, par_tekst);

            //=========================================================================
            // adres nadawcy
            string par_drukuj;
            par_drukuj = FunRapSys.ParametrOdczyt("nadawca", grid);
            if (par_drukuj == "Tak")
            {
                //Przesunięcie lewego górnego rogu okna z wartości domyślnych
                okno_adres_przes_gora = (Int32)(0.1 * strona_szer);
                // Both sender offsets default to a tenth of the paper width, 82 on A4. The box is
                // 0.3 * 1169 = 350 high and 0.2 * 827 = 165 wide, and the font is 350 / 28 = 12.5,
                // cut to 12.
                okno_adres_przes_lewo = (Int32)(0.1 * strona_szer);

                //Wymiary okna
                okno_adres_wys = (Int32)(0.3 * strona_wys);
                okno_adres_szer = (Int32)(0.2 * strona_szer);

                font_size = (Int32)(okno_adres_wys / 28f);

                //Obsługa przesunięcia nadawcy (albo domyślnego ->0,0)
                par_przesuniecie = FunRapSys.ParametrOdczyt("nprzes", grid);

                //Obsługa fontu nadawcy (albo domyślnego -> "(auto)")
                par_font = FunRapSys.ParametrOdczyt("nfont", grid);

                //Obsługa odczytu treści sygnatury nadawcy
                par_tekst = FunRapSys.ParametrOdczyt("nnazwa", grid);
                if (par_tekst.Length == 0)
                {
                    // An empty sender text prints a visible placeholder instead of drawing
                    // nothing, so the user can see that the option is missing.
                    par_tekst = "(brak) - zdefiniuj parametr szablonu";
                }

                //Drukowanie go
                RaportAdresRamka(okno_adres_przes_gora, okno_adres_przes_lewo, okno_adres_wys, okno_adres_szer, font_size, pokaz_ramki,
                    strona_wys, strona_szer, par_przesuniecie, par_font, e, gfx, par_tekst);
            }

            //=========================================================================
            // sygnatura opłaty
            par_drukuj = FunRapSys.ParametrOdczyt("oplata", grid);
            if (par_drukuj == "Tak")
            {
                //Przesunięcie lewego górnego rogu okna z wartości domyślnych
                okno_adres_przes_gora = (Int32)(0.6 * strona_wys);
                // On A4 the postage box defaults to top 701 and left 82, with height 409 and width
                // 165. The font is 409 / 30 = 13.6, cut to 13.
                okno_adres_przes_lewo = (Int32)(0.1 * strona_szer);

                //Wymiary okna
                okno_adres_wys = (Int32)(0.35 * strona_wys);
                okno_adres_szer = (Int32)(0.2 * strona_szer);

                font_size = (Int32)(okno_adres_wys / 30f);

                //Obsługa przesunięcia opłaty (albo domyślnego ->0,0)
                par_przesuniecie = FunRapSys.ParametrOdczyt("oprzes", grid);

                //Obsługa fontu opłaty (albo domyślnego -> "(auto)")
                par_font = FunRapSys.ParametrOdczyt("ofont", grid);

                //Obsługa odczytu treści sygnatury opłaty
                par_tekst = FunRapSys.ParametrOdczyt("onazwa", grid);
                if (par_tekst.Length == 0)
                {
                    par_tekst = "(brak) - zdefiniuj parametr szablonu";
                }

                //Drukowanie go
                RaportAdresRamka(okno_adres_przes_gora, okno_adres_przes_lewo, okno_adres_wys, okno_adres_szer, font_size, pokaz_ramki,
                    strona_wys, strona_szer, par_przesuniecie, par_font, e, gfx, par_tekst);
            }

            return !dalej;
        }

        //Wyświetla ramę z treścią adresata
        private static void RaportAdresRamka(int okno_adres_przes_lewo, int okno_adres_przes_gora, int okno_adres_szer, int okno_adres_wys, int font_size,
            string pokaz_ramki, int strona_wys, int strona_szer, string par_przesuniecie, string par_font,
            System.Drawing.Printing.PrintPageEventArgs e,
            PdfSharp.Drawing.XGraphics gfx,
            string par_tekst)
        {
            //=========================================
            // KOREKTA PRZESUNIĘCA
            //=========================================

            //Obsługa przesunięcia okna adresata dodatkowego (albo domyślnego ->0,0)
            Int32 poz_przec;
            // Places one text box. It applies the optional "X,Y" millimetre offset and font
            // override, then draws the text either straight (landscape) or rotated by 90 degrees
            // (portrait), and optionally outlines the box in blue. The incoming size and offset
            // values are used as the defaults whenever an override is missing or invalid.
            Int32 przesun_wart;
            var par_przesuniecie_tmp = par_przesuniecie; //nie zmieniać parametru przekazanego
            // "20,30" sets the first offset to 20 / 25.4 * 100 = 78.74, rounded to 79, and the
            // second to 118. Empty text, "0,0", text with no comma or a leading comma (IndexOf
            // gives 0) skip the override entirely. A part that is zero, negative or not a number
            // keeps its default, so "0,30" changes only the second offset.
            if ((par_przesuniecie_tmp.Length > 0) & (par_przesuniecie_tmp != "0,0"))
            {
                poz_przec = par_przesuniecie_tmp.IndexOf(",");
                if (poz_przec > 0)
                {
                    przesun_wart = 0;
                    if (Int32.TryParse(par_przesuniecie_tmp.Substring(0, poz_przec), out przesun_wart))
                    {
                        if (przesun_wart > 0)
                        {
                            okno_adres_przes_lewo = (Int32)Math.Round(przesun_wart / 25.4f * 100f);
                        }
                    }
                    przesun_wart = 0;
                    if (Int32.TryParse(par_przesuniecie_tmp.Substring(poz_przec + 1), out przesun_wart))
                    {
                        if (przesun_wart > 0)
                        {
                            okno_adres_przes_gora = (Int32)Math.Round(przesun_wart / 25.4f * 100f);
                        }
                    }
                }
            }

            //Położenie okna na stronie w orientacji pionowej
            Int32 x = strona_szer - okno_adres_przes_gora - okno_adres_wys;
            // In portrait the box is counted from the right edge of the paper: x = strona_szer -
            // okno_adres_przes_gora - okno_adres_wys. Width and height are swapped because the
            // text is rotated. With the A4 values passed by RaportAdres: x = 827 - 413 - 330 = 84,
            // y = 584, width 330, height 467.
            Int32 y = okno_adres_przes_lewo;
            Int32 width = okno_adres_wys;
            Int32 height = okno_adres_szer;

            //Korekta rozmiaru fontu, jeżeli nie mamy (auto)
            Int32 par_font_2;
            // A positive integer replaces the computed size in points (GraphicsUnit.Point), so
            // "14" draws at 14 pt. "(auto)", empty text, a non-number or zero keep the computed
            // size.
            if ((par_font.Length > 0) & (par_font != "(auto)"))
            {
                par_font_2 = 0;
                if (Int32.TryParse(par_font, out par_font_2))
                {
                    if (par_font_2 > 0)
                    {
                        font_size = par_font_2;
                    }
                }
            }

            Rectangle rect;
            System.Drawing.Font fontDrawText;
            System.Drawing.Brush brush;


            //Orientacja pozioma
            if (e.PageSettings.Landscape)
            {
                // Landscape draws without rotation at the offsets as given. x, y, width and height
                // are reassigned so the blue frame below outlines the same rectangle.
                x = okno_adres_przes_lewo;
                y = okno_adres_przes_gora;
                width = okno_adres_szer;
                height = okno_adres_wys;
                rect = new Rectangle(x, y, width, height);
                fontDrawText = new System.Drawing.Font(ParBaza.RaportFont, font_size, FontStyle.Regular, GraphicsUnit.Point);
                brush = new SolidBrush(Color.Black);
                e.Graphics.DrawString(par_tekst, fontDrawText, brush, rect);
            }
            //Orientacja pionowa
            else
            {
                // The origin moves to the right edge of the box (x + okno_adres_wys, y) and turns
                // 90 degrees clockwise, since y points down in GDI+. The local width
                // okno_adres_szer then runs down the page, and the local height okno_adres_wys
                // runs left back to x. The text therefore covers exactly (x, y, width, height),
                // the same rectangle the frame uses.
                rect = new Rectangle(x + okno_adres_wys, y, okno_adres_szer, okno_adres_wys);
                fontDrawText = new System.Drawing.Font(ParBaza.RaportFont, font_size, FontStyle.Regular, GraphicsUnit.Point);
                brush = new SolidBrush(Color.Black);
                e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                e.Graphics.TranslateTransform(rect.X, rect.Y);
                e.Graphics.RotateTransform(90);
                rect = new Rectangle(0, 0, okno_adres_szer, okno_adres_wys);
                e.Graphics.DrawString(par_tekst, fontDrawText, brush, rect);
                // ResetTransform keeps later drawing on this page from inheriting the rotation.
                // TextRenderingHint is not reset here and stays AntiAlias for the rest of the
                // page.
                e.Graphics.ResetTransform();
            }
            // The font and brush are created on every call and disposed here. The frame uses the
            // shared Pens.Blue, which must not be disposed.
            fontDrawText.Dispose();
            brush.Dispose();

            //Ramka wokół adresata
            if (pokaz_ramki == "Tak")
            {
                e.Graphics.DrawRectangle(System.Drawing.Pens.Blue, x, y, width, height);
            }
        }


        #endregion RaportKartoteka

        #region RaportDokument
        /// <summary>
        /// Prints one stored document on a page, in this order: issue date, copy label, title,
        /// party blocks, basis and purpose, transport, item table, total, remarks, symbol footer,
        /// signatures and notes. It replaces the rd parameter with its own reader for
        /// parrap.dok_id. When that finds no row nothing is printed, dalej stays true and the
        /// method returns false. Otherwise it returns !dalej from the last print call that assigned
        /// it.
        /// </summary>
        private static bool RaportDokument(string par_szablon, int par_strona, bool par_dzielwiersz, DataGridView grid, PrintPageEventArgs e,
            XGraphics gfx, ParametryRaportu parrap, OleDbDataReader rd)
        {
            bool dalej;
            int lp;
            int sekcja;
            dalej = true;
            lp = 1;
            sekcja = 0;

            string komenda = "SELECT * FROM mag_dokumenty WHERE dok_id = " + parrap.dok_id.ToString();
            rd = FunBaza.ExecuteReader(komenda);
            if (rd.Read())
            {
                string symdok = rd["symbol"].ToString();
                // "Netto" or "Brutto" add a suffix to the price headers, giving "Cena netto".
                // "Brak" removes the price columns and the total, and any value containing "VAT"
                // adds the VAT-rate column.
                string ceny = rd["ceny"].ToString();
                string ceny_z = "";
                if (ceny == "Netto")
                {
                    ceny_z = " netto";
                }
                else if (ceny == "Brutto")
                {
                    ceny_z = " brutto";
                }

                // FunRapSys.wsp_y is the shared vertical cursor that every print call advances.
                // Saving and restoring it is how this method lays out side-by-side columns.
                int sekcja2 = FunRapSys.wsp_y;

                // ------------------------------------------------------
                // Data wystawienia
                // -------------------------------------------------------
                dalej = FunRapSys.DrukujText("Prawo", 0, 100, 0, "Data wystawienia: " + ((DateTime)rd["data"]).ToShortDateString(), e, gfx, dalej, lp++);

                // Dokument
                string p_tekst = rd["nazwa"].ToString() + "   Nr " + rd["numer"].ToString();


                sekcja = FunRapSys.wsp_y;
                // "Oryginał" prints the original label, and so does "Oryginał + Kopia" when
                // parrap.filtr is "1/2". "Kopia" prints the copy label, and so does filtr "2/2"
                // with any option value except "Oryginał", because the first branch is tested
                // first. "(brak)" with any other filtr prints no label.
                if (FunRapSys.ParametrOdczyt("kopie", grid) == "Oryginał" | ((FunRapSys.ParametrOdczyt("kopie", grid) == "Oryginał + Kopia") & parrap.filtr == "1/2"))
                {
                    dalej = FunRapSys.DrukujText("SekcjaR", 0, 100, 0, " " + ParBaza.DokumentNazwaOrg + " ", e, gfx, dalej, lp++);
                }
                else if (FunRapSys.ParametrOdczyt("kopie", grid) == "Kopia" | parrap.filtr == "2/2")
                {
                    dalej = FunRapSys.DrukujText("SekcjaR", 0, 100, 0, " " + ParBaza.DokumentNazwaKop1 + " ", e, gfx, dalej, lp++);
                }

                // The title combines the name and number, for example "Faktura   Nr 12", and
                // passes lp 0 so it takes no running number.
                dalej = FunRapSys.DrukujText("Tytul0", 0, 100, 0, p_tekst, e, gfx, dalej, 0);


                // ------------------------------------------------------
                // Kontrahent i maksymalna wysokość dwóch kolumn
                // -------------------------------------------------------
                sekcja = FunRapSys.wsp_y;
                string p_tytul1 = "";
                string p_text1 = "";
                string p_tytul_podstawa = "";
                string p_tytul_przeznaczenie = "";
                string p_tytul_transport = "";
                string p_tytul2 = "";
                string p_text2 = "";
                // The first two characters of the symbol choose the labels and the layout of the
                // party data, so a symbol shorter than two characters cannot reach these tests
                // without Substring throwing. A prefix matched by no branch leaves every title
                // empty and prints empty sections.
                if (symdok.Substring(0, 2) == "PZ")
                {
                    p_tytul1 = "Dostawca";
                    p_text1 = rd["kon_nazwa"].ToString() + "\r\n" + rd["kon_adres"].ToString() + "\r\nNIP: " + rd["kon_nip"].ToString() + ", kontakt: " + rd["kon_kontakt"].ToString();
                    p_tytul_podstawa = "Podstawa wystawienia";
                    p_tytul_przeznaczenie = "Przeznaczenie";
                    p_tytul_transport = "Środek transportu, nr listu przewozowego";
                }
                else if (symdok.Substring(0, 2) == "WZ")
                {
                    p_tytul1 = "Odbiorca ";
                    p_text1 = rd["kon_nazwa"].ToString() + "\r\n" + rd["kon_adres"].ToString() + "\r\nNIP: " + rd["kon_nip"].ToString() + ", kontakt: " + rd["kon_kontakt"].ToString();
                    p_tytul_podstawa = "Podstawa wystawienia, nr zamówienia";
                    p_tytul_przeznaczenie = "Przeznaczenie, data wysyłki";
                    p_tytul_transport = "Środek transportu, nr listu przewozowego";
                }
                else if (symdok.Substring(0, 2) == "PW" | symdok.Substring(0, 2) == "RW")
                {
                    p_tytul1 = "Skąd (nazwa magazynu)";
                    p_text1 = rd["kon_nazwa"].ToString();
                    // For internal transfers the NIP field is added under the name only when it
                    // has text, so a missing NIP leaves no empty line.
                    if (rd["kon_nip"].ToString().Length > 0)
                    {
                        p_text1 = p_text1 + "\r\n" + rd["kon_nip"].ToString();
                    }
                    p_tytul2 = "Dokąd (wydział, oddział, dział)";
                    p_text2 = "";
                    if (rd["kon_adres"].ToString().Length > 0)
                    {
                        p_text2 = rd["kon_adres"].ToString();
                        if (rd["kon_kontakt"].ToString().Length > 0)
                        {
                            p_text2 = p_text2 + "\r\n" + rd["kon_kontakt"].ToString();
                        }
                    }
                    p_tytul_podstawa = "Podstawa wystawienia, nr zamówienia";
                    p_tytul_przeznaczenie = "Przeznaczenie, data wysyłki";
                    p_tytul_transport = "Konto, nr zlecenia, kontraktu, dostawy";
                }
                else if (symdok.Substring(0, 2) == "ZW")
                {
                    p_tytul1 = "Dokąd (wydział, oddział, dział)";
                    p_text1 = rd["kon_nazwa"].ToString();
                    if (rd["kon_nip"].ToString().Length > 0)
                    {
                        p_text1 = p_text1 + "\r\n" + rd["kon_nip"].ToString();
                    }
                    p_tytul2 = "Skąd (nazwa magazynu)";
                    p_text2 = "";
                    if (rd["kon_adres"].ToString().Length > 0)
                    {
                        p_text2 = rd["kon_adres"].ToString();
                        if (rd["kon_kontakt"].ToString().Length > 0)
                        {
                            p_text2 = p_text2 + "\r\n" + rd["kon_kontakt"].ToString();
                        }
                    }
                    p_tytul_podstawa = "Podstawa wystawienia, nr zamówienia";
                    p_tytul_przeznaczenie = "Przeznaczenie, data wysyłki";
                    p_tytul_transport = "Konto, nr zlecenia, kontraktu, dostawy";
                }
                else if (symdok.Substring(0, 2) == "MM")
                {
                    p_tytul1 = "Skąd (nazwa magazynu)";
                    p_text1 = rd["kon_nazwa"].ToString();
                    if (rd["kon_nip"].ToString().Length > 0)
                    {
                        p_text1 = p_text1 + "\r\n" + rd["kon_nip"].ToString();
                    }
                    p_tytul2 = "Do (nazwa magazynu)";
                    p_text2 = "";
                    if (rd["kon_adres"].ToString().Length > 0)
                    {
                        p_text2 = rd["kon_adres"].ToString();
                        if (rd["kon_kontakt"].ToString().Length > 0)
                        {
                            p_text2 = p_text2 + "\r\n" + rd["kon_kontakt"].ToString();
                        }
                    }
                    p_tytul_podstawa = "Na podstawie dokumentu";
                    p_tytul_przeznaczenie = "Przeznaczenie, data wysyłki";
                    p_tytul_transport = "Środek transportu";
                }
                else if (symdok.Substring(0, 2) == "PL")
                {
                    p_tytul1 = "Nazwa wydziału, oddziału, działu";
                    p_text1 = rd["kon_nazwa"].ToString();
                    if (rd["kon_nip"].ToString().Length > 0)
                    {
                        p_text1 = p_text1 + "\r\n" + rd["kon_nip"].ToString();
                    }
                    p_tytul2 = "Komisja likwidacyjna";
                    p_text2 = "";
                    // For "PL" the second block lists the committee: kon_kontakt as chair and
                    // kon_adres as members. Because of the || test, a chair line is printed even
                    // when only the members are filled in.
                    if (rd["kon_kontakt"].ToString().Length > 0 || rd["kon_adres"].ToString().Length > 0)
                    {
                        p_text2 = "Przewodniczący: " + rd["kon_kontakt"].ToString();
                        if (rd["kon_adres"].ToString().Length > 0)
                        {
                            p_text2 = p_text2 + "\r\nCzłonkowie: " + rd["kon_adres"].ToString();
                        }
                    }
                    p_tytul_podstawa = "Na podstawie dokumentu";
                    p_tytul_przeznaczenie = "Przeznaczenie, data wysyłki";
                    p_tytul_transport = "Sposób likwidacji";
                }

                // Two-column layout. The starting cursor is saved, the left column is printed at
                // 0–48 percent, and its bottom is kept in sekcja. The cursor is rewound and the
                // right column printed at 50–50. The cursor then ends at the lower bottom: if the
                // left ends at 420 and the right at 380, wsp_y is set to 420.
                if (symdok.Substring(0, 2) == "PW" | symdok.Substring(0, 2) == "RW" | symdok.Substring(0, 2) == "ZW" | symdok.Substring(0, 2) == "MM" | symdok.Substring(0, 2) == "PL")
                {
                    sekcja2 = FunRapSys.wsp_y;
                    dalej = FunRapSys.DrukujText("Sekcja", 0, 48, 0, p_tytul1, e, gfx, dalej, lp++);
                    dalej = FunRapSys.DrukujText("Duza", 0, 48, 0, p_text1, e, gfx, dalej, lp++);

                    sekcja = FunRapSys.wsp_y;
                    FunRapSys.wsp_y = sekcja2;
                    dalej = FunRapSys.DrukujText("Sekcja", 50, 50, 0, p_tytul2, e, gfx, dalej, lp++);
                    dalej = FunRapSys.DrukujText("Duza", 50, 50, 0, p_text2, e, gfx, dalej, lp++);

                    if (sekcja > FunRapSys.wsp_y)
                    {
                        FunRapSys.wsp_y = sekcja;
                    }

                }
                else
                {
                    dalej = FunRapSys.DrukujText("Sekcja", 0, 100, 0, p_tytul1, e, gfx, dalej, lp++);
                    dalej = FunRapSys.DrukujText("Duza", 0, 100, 0, p_text1, e, gfx, dalej, lp++);
                }

                // ------------------------------------------------------
                // Podstawa, przeznaczenie
                // -------------------------------------------------------
                var tekstNowy = new System.Collections.Generic.List<string>();
                // The text and title lists are built in the same order, so index 0 pairs the basis
                // with its title and index 1 pairs the purpose with its title.
                tekstNowy.Add(rd["podstawa"].ToString());
                tekstNowy.Add(rd["przeznaczenie"].ToString());

                var tytulNowy = new System.Collections.Generic.List<string>();
                tytulNowy.Add(p_tytul_podstawa);
                tytulNowy.Add(p_tytul_przeznaczenie);

                dalej = FunRapSys.DrukujOdstep("Normal", e, dalej, 0);
                dalej = FunRapSys.DrukujNadPod("NormalNad", "NormalPod", 0, 100, tekstNowy, tytulNowy, e, gfx, dalej, lp++);

                // ------------------------------------------------------
                // Transport
                // -------------------------------------------------------
                tekstNowy.Clear();
                // Both lists are cleared and reused, so the transport section passes exactly one
                // text and one title.
                tekstNowy.Add(rd["transport"].ToString());

                tytulNowy.Clear();
                tytulNowy.Add(p_tytul_transport);

                dalej = FunRapSys.DrukujOdstep("Normal", e, dalej, 0);
                dalej = FunRapSys.DrukujNadPod("NormalNad", "NormalPod", 0, 100, tekstNowy, tytulNowy, e, gfx, dalej, lp++);

                // The result of this spacing call is not stored, so dalej keeps the value from the
                // transport section.
                FunRapSys.DrukujOdstep("Normal", e, dalej, 0);


                // ------------------------------------------------------
                // Tabela pozycji
                // -------------------------------------------------------
                komenda = "SELECT lp, nazwa, ilosc, jm, cena, wartosc, stvat FROM mag_dokumenty_pozycje WHERE dok_id = " + parrap.dok_id.ToString() + " ORDER BY lp ";
                // Items are read in the order of their lp column. The reader is closed and
                // disposed right after the table, while the outer document reader stays open for
                // the total and the remarks below.
                var rdpoz = FunBaza.ExecuteReader(komenda);

                if (!(rdpoz == null))
                {
                    var listaKolumn = new System.Collections.Generic.List<FunRapSys.Kolumna>();

                    FunRapSys.TabKolAdd(listaKolumn, "Lp.", "0", "lp", "liczba");
                    FunRapSys.TabKolAdd(listaKolumn, "Nazwa towaru, usługi", "60%", "nazwa", "text");
                    FunRapSys.TabKolAdd(listaKolumn, "Ilość", "15%", "ilosc", "liczba");
                    FunRapSys.TabKolAdd(listaKolumn, "Jm.", "12%", "jm", "text");

                    if (ceny != "Brak")
                    {
                        // When ceny is "Brak" both columns are left out. This changes the set of
                        // percentages that TabKolAdd receives for the table.
                        FunRapSys.TabKolAdd(listaKolumn, "Cena" + ceny_z, "20%", "cena", "waluta");
                        FunRapSys.TabKolAdd(listaKolumn, "Wartość" + ceny_z, "23%", "wartosc", "text");
                    }

                    // The VAT column is added independently of the price columns, so a value
                    // containing "VAT" adds it even if price columns are present or absent.
                    if (ceny.IndexOf("VAT") >= 0)
                    {
                        FunRapSys.TabKolAdd(listaKolumn, "St.VAT", "0", "stvat", "text");
                    }

                    dalej = FunRapSys.DrukujSubTabele("", 0, 100, 0, par_dzielwiersz, listaKolumn, e, gfx, dalej, rdpoz, 0, ref lp);

                    rdpoz.Close();
                    rdpoz.Dispose();
                }
                // ------------------------------------------------------
                // Wartość w ostatnim wierszu
                // -------------------------------------------------------
                if (ceny != "Brak")
                {
                    // razem is parsed from its string form with the current culture and formatted
                    // with N2. 1234.5 prints as "1 234,50" under Polish culture and "1,234.50"
                    // under en-US.
                    dalej = FunRapSys.DrukujText("Tytul1R", 0, 100, 0, "Wartość " + ceny_z + ":  " + Convert.ToDecimal(rd["razem"].ToString()).ToString("N2") + " PLN", e, gfx, dalej, lp++);
                    FunRapSys.DrukujOdstep("Normal", e, dalej, lp++);
                }

                // -----------------------------------------------
                // Linia "uwagi"
                //------------------------------------------------
                if (rd["uwagi"].ToString().Length > 0)
                {
                    // Remarks appear only when they are non-empty, followed by one spacing line.
                    dalej = FunRapSys.DrukujText("Normal", 0, 100, 0, rd["uwagi"].ToString(), e, gfx, dalej, lp++);
                    dalej = FunRapSys.DrukujOdstep("Normal", e, dalej, 0);
                }


                // -----------------------------
                // stopka sq dokumantu
                //------------------------------
                if (ParBaza.StartStopka[symdok.Substring(0, 2)].Length > 0)
                {
                    // ParBaza.StartStopka is indexed by the same two-letter prefix, and its text
                    // is printed only when non-empty. The next call passes the document symbol to
                    // DrukujElement, so signature labels follow the symbol.
                    dalej = FunRapSys.DrukujText("Normal", 0, 100, 0, ParBaza.StartStopka[symdok.Substring(0, 2)], e, gfx, dalej, lp++);
                }


                // ------------------------------
                // Podpisy
                //------------------------------
                dalej = DrukujElement("podpis", symdok, rd["wystawil"].ToString(), rd["zatwierdzil"].ToString(), grid, e, gfx, dalej, ref lp);


                // ------------------------------
                // Notatka
                //------------------------------
                if ((FunRapSys.ParametrOdczyt("notatki", grid) == "Tak") & rd["notatki"].ToString().Length > 0)
                {
                    // Notes come after the signatures. The spacing result is ignored, and lp is
                    // raised separately so the note gets the next number.
                    FunRapSys.DrukujOdstep("Normal", e, dalej, 0);
                    lp++;
                    dalej = FunRapSys.DrukujText("Normal", 0, 100, 0, rd["notatki"].ToString(), e, gfx, dalej, lp);
                }
            }
            // The document reader is closed whether or not a row was found.
            rd.Close();

            return !dalej;
        }
        #endregion RaportDokument


        #region Pozycje
        /// <summary>
        /// Prints an item list for the widpoz screen. Only kind "Kartoteka" prints anything; any
        /// other kind returns false. A template other than WidokParam1 or WidokParam2 still prints
        /// the title, filter and signature, but no table.
        /// </summary>
        private static bool RaportPozycje(string par_rodzaj, string par_szablon, int par_strona, bool par_dzielwiersz, DataGridView grid, 
            PrintPageEventArgs e, XGraphics gfx, ParametryRaportu parrap, OleDbDataReader rd, OleDbDataReader rdsum, string filtr)
        {

            bool dalej;        //Przerwanie drukowania reportu (użytkownik)
            int lp;

            dalej = true;
            lp = 1;

            System.Collections.Generic.List<FunRapSys.Kolumna> listaKolumn = new System.Collections.Generic.List<FunRapSys.Kolumna>();

            if (par_rodzaj == "Kartoteka")
            {
                dalej = FunRapSys.DrukujText("Tytul0", 0, 100, 0, parrap.tytul, e, gfx, dalej, 0);

                // As in RaportKartoteka, the cleaned subtitle is written back into parrap, and
                // repeating the replacement on a later page changes nothing.
                parrap.podtytul = parrap.podtytul.Replace("\\", " / ");
                dalej = FunRapSys.DrukujText("Tytul1", 0, 100, 0, parrap.podtytul, e, gfx, dalej, 0);
                dalej = FunRapSys.DrukujOdstep("Odstep", e, dalej, 0);

                dalej = FunRapSys.DrukujText("Normal", 0, 100, 0, "Filtr: " + filtr, e, gfx, dalej, lp++);

                if (par_szablon == "WidokParam1")
                {
                    // The field names must exist in the reader supplied for the view: sd__symbol,
                    // dok_numer, dok_data, p__nazwa, ilosc, jed_id and uwagi, plus kon_nazwa for
                    // the second template.
                    FunRapSys.TabKolAdd(listaKolumn, "Dokum.", "0", "sd__symbol", "text|text");
                    FunRapSys.TabKolAdd(listaKolumn, "Nr dokumentu", "30%", "dok_numer", "text");
                    FunRapSys.TabKolAdd(listaKolumn, "Data dok.", "0", "dok_data", "data");
                    FunRapSys.TabKolAdd(listaKolumn, "Nazwa towaru, usługi", "80%", "p__nazwa", "text");
                    FunRapSys.TabKolAdd(listaKolumn, "Ilość", "70", "ilosc", "liczba");
                    FunRapSys.TabKolAdd(listaKolumn, "Jm.", "0", "jed_id", "text");
                    FunRapSys.TabKolAdd(listaKolumn, "Uwagi", "20%", "uwagi", "text");

                    dalej = FunRapSys.DrukujRapTabele(0, 100, 0, par_dzielwiersz, listaKolumn, e, gfx, dalej, rd, rdsum, 0, ref lp);
                }


                else if (par_szablon == "WidokParam2")
                {
                    FunRapSys.TabKolAdd(listaKolumn, "Dokum.", "0", "sd__symbol", "text|text");
                    FunRapSys.TabKolAdd(listaKolumn, "Nr dokumentu", "30%", "dok_numer", "text");
                    FunRapSys.TabKolAdd(listaKolumn, "Data dok.", "0", "dok_data", "data");
                    FunRapSys.TabKolAdd(listaKolumn, "Nazwa kontrahenta", "40%", "kon_nazwa", "text");
                    FunRapSys.TabKolAdd(listaKolumn, "Nazwa towaru, usługi", "40%", "p__nazwa", "text");
                    FunRapSys.TabKolAdd(listaKolumn, "Ilość", "70", "ilosc", "liczba");
                    FunRapSys.TabKolAdd(listaKolumn, "Jm.", "0", "jed_id", "text");
                    FunRapSys.TabKolAdd(listaKolumn, "Uwagi", "20%", "uwagi", "text");

                    dalej = FunRapSys.DrukujRapTabele(0, 100, 0, par_dzielwiersz, listaKolumn, e, gfx, dalej, rd, rdsum, 0, ref lp);
                }
                // An empty symbol sends DrukujElement to its list branch, so the chosen option
                // words become the labels.
                dalej = DrukujElement("podpis", "", "", "", grid, e, gfx, dalej, ref lp);
            }

            return !dalej;
        }
        #endregion

        #region DrukujElement
        /// <summary>
        /// Prints the signature line named by par_parametr. With a document symbol, the number of
        /// comma parts in the option decides how many boxes there are, and the labels come from the
        /// symbol. Without a symbol, the option's own parts are the labels. It returns the
        /// continuation flag from DrukujPodpis, or passes the incoming flag on when nothing is
        /// printed.
        /// </summary>
        private static bool DrukujElement(string par_parametr, string par_symdok, string par_nazwisko1, string par_nazwisko2, DataGridView grid
            , PrintPageEventArgs e, XGraphics gfx, bool par_dalej, ref int par_lp)
        {
            string par_kogo;
            System.Collections.Generic.List<string> Podpisy;
            System.Collections.Generic.List<string> parametryPodpisow;

            // Once an earlier call has stopped the page, nothing is read or printed and false is
            // returned.
            if (par_dalej == false)
            {
                return false;
            }

            // ------------------------------
            // Obsługa linii podpisów
            //------------------------------
            par_kogo = FunRapSys.ParametrOdczyt(par_parametr, grid);

            // An empty option or "(brak)" means no signature line. The method returns true so the
            // caller's flow continues.
            if (par_kogo.Length == 0 | par_kogo == "(brak)")
            {
                return true;
            }

            // Document branch. "Wystawił, Zatwierdził, Dostarczył" splits into 3 parts, which
            // gives names [issuer, approver, ""] and labels [Wystawił, Zatwierdził, then
            // Dostarczył, Zwrócił or Wydał depending on the symbol]. Only the count of parts
            // matters here, not their words.
            if (par_symdok.Length > 0)
            {
                parametryPodpisow = new System.Collections.Generic.List<string>(par_kogo.Split(','));
                Podpisy = new System.Collections.Generic.List<string>();
                Podpisy.Add(par_nazwisko1);
                var parametryTekstowe = new System.Collections.Generic.List<string>();
                parametryTekstowe.Add("Wystawił");
                int szerokoscPodpisu = 100;

                // One part gives a 30-percent box for the issuer alone. Two or more parts widen
                // the line to 100 percent and add the approver.
                if (parametryPodpisow.Count <= 1)
                {
                    szerokoscPodpisu = 30;
                }

                if (parametryPodpisow.Count >= 2)
                {
                    szerokoscPodpisu = 100;
                    Podpisy.Add(par_nazwisko2);
                    parametryTekstowe.Add("Zatwierdził");
                }

                if (parametryPodpisow.Count >= 3)
                {
                    Podpisy.Add("");
                    // IndexOf finds "PZ" or "ZW" anywhere in the symbol, not only at its start.
                    // Every other symbol gets the generic labels.
                    if (par_symdok.IndexOf("PZ") >= 0)
                    {
                        parametryTekstowe.Add("Dostarczył");
                    }
                    else if (par_symdok.IndexOf("ZW") >= 0)
                    {
                        parametryTekstowe.Add("Zwrócił");
                    }
                    else
                    {
                        parametryTekstowe.Add("Wydał");
                    }
                }

                // Parts beyond four add nothing more. At most four boxes are printed however many
                // commas the option holds.
                if (parametryPodpisow.Count >= 4)
                {
                    Podpisy.Add("");
                    if (par_symdok.IndexOf("PZ") >= 0)
                    {
                        parametryTekstowe.Add("Przyjął");
                    }
                    else if (par_symdok.IndexOf("ZW") >= 0)
                    {
                        parametryTekstowe.Add("Odebrał");
                    }
                    else
                    {
                        parametryTekstowe.Add("Pobrał");
                    }
                }
                // par_lp++ passes the current number and then advances the caller's counter
                // through ref.
                par_dalej = FunRapSys.DrukujPodpis(0, szerokoscPodpisu, Podpisy, parametryTekstowe, e, gfx, par_dalej, par_lp++);
            }
            else
            {
                Podpisy = new System.Collections.Generic.List<string>();
                Podpisy.Add(par_nazwisko1);
                // List branch. The labels are the split parts taken as they are, so "Udostępnił,
                // Potwierdzam otrzymanie" gives "Udostępnił" and " Potwierdzam otrzymanie" with
                // its leading space. The name list starts with par_nazwisko1, which callers in
                // this class pass as empty.
                parametryPodpisow = new System.Collections.Generic.List<string>(par_kogo.Split(','));
                if (parametryPodpisow.Count == 1)
                {
                    // A single part such as "Utworzył" prints a 30-percent box without advancing
                    // lp. Three or more parts match neither branch and print nothing.
                    par_dalej = FunRapSys.DrukujPodpis(0, 30, Podpisy, parametryPodpisow, e, gfx, par_dalej, par_lp);
                }
                else if (parametryPodpisow.Count == 2)
                {
                    Podpisy.Add("");
                    par_dalej = FunRapSys.DrukujPodpis(0, 100, Podpisy, parametryPodpisow, e, gfx, par_dalej, par_lp++);
                }
            }

            return par_dalej;
        }
        #endregion DrukujElement

        #region RaportPole
        public static string RaportPole(string par_pole, string par_wartosc)
        {
            //Tłumaczenia pól cyfrowych w raportach na wartości znaczące

            if (par_wartosc.Length == 0)
            {
                return "";
            }

            if (par_pole == "@users_ids")
            {
                // The id list passes through ListaId before it is placed in the IN clause. The
                // user names come back sorted, each followed by CRLF, the last one included.
                string sqlkom = "SELECT nazwa FROM db_users WHERE user_id in (" + ListaId(par_wartosc) + ") ORDER BY nazwa";
                var rd = FunBaza.ExecuteReader(sqlkom);
                par_wartosc = "";
                while (rd.Read())
                {
                    par_wartosc = par_wartosc + rd[0].ToString() + "\r\n";
                }
                rd.Close();
                rd.Dispose();
            }

            else if (par_pole == "@dokumenty")
            {
                // The document symbols come back sorted and joined with ", ", and the result keeps
                // a trailing ", ".
                string sqlkom = "SELECT symbol FROM slo_dokumenty WHERE dok_id in (" + ListaId(par_wartosc) + ") ORDER BY symbol";
                var rd = FunBaza.ExecuteReader(sqlkom);
                par_wartosc = "";
                while (rd.Read())
                {
                    par_wartosc = par_wartosc + rd[0].ToString() + ", ";
                }
                rd.Close();
                rd.Dispose();
            }

            return par_wartosc;
        }

        //Pozostawia w liście identyfikatorów tylko cyfry, przecinki i spacje
        private static string ListaId(string par_lista)
        {
            // Every character other than a digit, comma or space is dropped, so "(4, 17)" becomes
            // "4, 17".
            var sb = new System.Text.StringBuilder();
            foreach (char c in par_lista)
            {
                if ((c >= '0' && c <= '9') || c == ',' || c == ' ')
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }
        #endregion RaportPole

        #region WyliczPole
        /// <summary>
        /// Computes the value of a symbolic '#' field from the current row of rdpar. The field name
        /// either builds text from columns or runs a count query on zak_dokumenty. A result of "0"
        /// becomes empty text, and a name matched by no branch also gives empty text.
        /// </summary>
        public static string WyliczPole(string par_pole, OleDbDataReader rdpar)
        {
            // ----------------------------------------------------------------------------------------
            // Funkcja wylicza symboliczne parametry raportu (jeżeli jakies są).
            // ---------------------------------------------------------------------------------------
            string w = "";
            string sqlkom = "";
            string where_rej = "";
            string where_data = "";

            if (par_pole == "#kon_adres")
            {
                // The three parts are joined with spaces and then trimmed. A row with no postcode
                // gives "Miasto Ulica 1" rather than a leading space, but an empty city in the
                // middle leaves two spaces.
                w = rdpar["kon_kodpocz"].ToString() + " " + rdpar["kon_miasto"].ToString() + " " + rdpar["kon_adres"].ToString();
                w = w.Trim();
            }


            if (par_pole == "#pkon_adres")
            {
                w = rdpar["kodpocz"].ToString() + " " + rdpar["miejscowosc"].ToString() + " " + rdpar["ulica"].ToString();
                w = w.Trim();
            }

            if (par_pole == "#lp")
            {
                // FunRapSys.LiczLp supplies the running row number, so each evaluation of "#lp"
                // takes the next value from there.
                w = FunRapSys.LiczLp().ToString();
            }


            if (par_pole == "#user_sym")
            {
                sqlkom = "SELECT symbol FROM db_users WHERE user_id = " + rdpar["user_id"].ToString();
                // "?" is passed to ExecuteSelectStr as the result for a user whose symbol is not
                // found.
                w = FunBaza.ExecuteSelectStr(sqlkom, "?");
            }


            if (par_pole == "#rozmiar_pliku")
            {
                // The stored size is multiplied by 1024, so it is treated as kilobytes and
                // converted to bytes. A stored 2048 gives 2 097 152 bytes, which is above 1 048
                // 576 (1024²) and prints as "2 MB". A stored 1 gives exactly 1024, which is not
                // above 1024, so it prints as "1024 B".
                Int64 rozmiar = System.Convert.ToInt64(rdpar["rozmiar"]);
                rozmiar = rozmiar * 1024;
                if (rozmiar > 1073741824)
                {
                    w = Math.Round(rozmiar / 1024f / 1024f / 1024f, 2).ToString() + " GB";
                }
                else if (rozmiar > 1048576)
                {
                    w = Math.Round(rozmiar / 1024f / 1024f, 2).ToString() + " MB";
                }
                else if (rozmiar > 1024)
                {
                    w = (Math.Round(rozmiar / 1024f, 2).ToString() + " kB");
                }
                else
                {
                    w = rozmiar.ToString() + " B";
                }
            }
            else if (par_pole.StartsWith("#strej", StringComparison.Ordinal))
            {
                // This else-if chain belongs to the file-size test, and it sets only the row
                // filter for the statistics queries below. "#stuser_…" names match the "#stuse"
                // prefix, and the filter is the entering user's id.
                where_rej = " rej_id = " + rdpar["rej_id"].ToString() + " ";
            }
            else if (par_pole.StartsWith("#stdok", StringComparison.Ordinal))
            {
                where_rej = " dok_id = " + rdpar["dok_id"].ToString() + " ";
            }
            else if (par_pole.StartsWith("#stuse", StringComparison.Ordinal))
            {
                where_rej = " wpr_user_id = " + rdpar["user_id"].ToString() + " ";
            }


            // Zliczenie wpisów ze względu na datę
            DateTime dzien;
            DateTime dt;
            // Each statistics window compares rej_data with midnight dates in the sortable "s"
            // format, for example "…T00:00:00". "_d" counts rows of today only and "_d1" of
            // yesterday only.
            if (par_pole == "#stdok_d" | par_pole == "#stuser_d" | par_pole == "#strej_d")
            {
                where_data = " And rej_data = '" + DateTime.Today.ToString("s") + "'";
                sqlkom = "SELECT count(*) FROM zak_dokumenty WHERE " + where_rej + where_data;
                w = FunBaza.ExecuteSelectStr(sqlkom, "");
            }
            else if (par_pole == "#stdok_d1" | par_pole == "#stuser_d1" | par_pole == "#strej_d1")
            {
                dzien = DateTime.Today;
                dzien = dzien.AddDays(-1.0);
                where_data = " And rej_data = '" + dzien.ToString("s") + "'";
                sqlkom = "SELECT count(*) FROM zak_dokumenty WHERE " + where_rej + where_data;
                w = FunBaza.ExecuteSelectStr(sqlkom, "");
            }
            else if (par_pole == "#stdok_t" | par_pole == "#stuser_t" | par_pole == "#strej_t")
            {
                dzien = DateTime.Today;
                // The loop steps back at most six days to this week's Monday. On a Monday it does
                // not move, and "_t" counts from that day onward.
                while (dzien.DayOfWeek != DayOfWeek.Monday)
                {
                    dzien = dzien.AddDays(-1.0);
                }
                where_data = " And rej_data >= '" + dzien.ToString("s") + "'";
                sqlkom = "SELECT count(*) FROM zak_dokumenty WHERE " + where_rej + where_data;
                w = FunBaza.ExecuteSelectStr(sqlkom, "");
            }
            else if (par_pole == "#stdok_t1" | par_pole == "#stuser_t1" | par_pole == "#strej_t1")
            {
                dzien = DateTime.Today;
                while (dzien.DayOfWeek != DayOfWeek.Monday)
                {
                    dzien = dzien.AddDays(-1.0);
                }
                // For the previous week the range runs from the Monday seven days before this
                // week's Monday to the Sunday just before it. On a Wednesday the loop goes back
                // two days, and the window covers the seven days that end three days ago.
                dt = dzien.AddDays(-7.0);
                where_data = " And rej_data >= '" + dt.ToString("s") + "' And rej_data <= '" + dzien.AddDays(-1.0).ToString("s") + "'";
                sqlkom = "SELECT count(*) FROM zak_dokumenty WHERE " + where_rej + where_data;
                w = FunBaza.ExecuteSelectStr(sqlkom, "");
            }
            else if (par_pole == "#stdok_m" | par_pole == "#stuser_m" | par_pole == "#strej_m")
            {
                dt = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
                where_data = " And rej_data >= '" + dt.ToString("s") + "'";
                sqlkom = "SELECT count(*) FROM zak_dokumenty WHERE " + where_rej + where_data;
                w = FunBaza.ExecuteSelectStr(sqlkom, "");
            }
            else if (par_pole == "#stdok_m1" | par_pole == "#stuser_m1" | par_pole == "#strej_m1")
            {
                // For the previous month the range runs from its first day to the day before the
                // first of this month. If today falls in March, the count covers the first through
                // the last day of February, leap years included.
                DateTime dt2 = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
                DateTime dt3 = dt2.AddMonths(-1);
                DateTime dt6 = dt2.AddDays(-1.0);
                where_data = " And rej_data >= '" + dt3.ToString("s") + "' And rej_data <= '" + dt6.ToString("s") + "'";
                sqlkom = "SELECT count(*) FROM zak_dokumenty WHERE " + where_rej + where_data;
                w = FunBaza.ExecuteSelectStr(sqlkom, "");
            }
            else if (par_pole == "#stdok_r" | par_pole == "#stuser_r" | par_pole == "#strej_r")
            {
                dt = new DateTime(DateTime.Today.Year, 1, 1);
                where_data = " And rej_data >= '" + dt.ToString("s") + "'";
                sqlkom = "SELECT count(*) FROM zak_dokumenty WHERE " + where_rej + where_data;
                w = FunBaza.ExecuteSelectStr(sqlkom, "");
            }
            else if (par_pole == "#stdok_r1" | par_pole == "#stuser_r1" | par_pole == "#strej_r1")
            {
                // For the previous year the range runs from the first day of last year to the last
                // day of last year, as derived from the first day of this year.
                DateTime dt2 = new DateTime(DateTime.Today.Year, 1, 1);
                DateTime dt3 = dt2.AddYears(-1);
                DateTime dt6 = dt2.AddDays(-1.0);
                where_data = " And rej_data >= '" + dt3.ToString("s") + "' And rej_data <= '" + dt6.ToString("s") + "'";
                sqlkom = "SELECT count(*) FROM zak_dokumenty WHERE " + where_rej + where_data;
                w = FunBaza.ExecuteSelectStr(sqlkom, "");
            }

            // A zero count is shown as empty text so the report cell stays blank.
            if (w == "0")
            {
                w = "";
            }
            return w;
        }
        #endregion WyliczPole

        #region RaportReset
        /// <summary>
        /// Delegates to FunRapSys.RaportReset, which resets the shared layout state before a print
        /// run.
        /// </summary>
        public static void RaportReset(PrintPageEventArgs e)
        {
            FunRapSys.RaportReset(e);
        }
        #endregion RaportReset

    }
}
