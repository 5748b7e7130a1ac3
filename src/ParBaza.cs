/*
 * Holds the program's settings in public static fields, filled in three separate passes.
 * OdczytStart loads the connection description through FunReg. OdczytParam loads backup,
 * numbering, VAT, document-marking, start-hint and view settings through FunBaza.ParametrOdczyt.
 * OdczytRaport loads report layout: header, footer, logo, font, element colours and sizes, and
 * line styles. Other code reads the fields directly, so each field keeps its initializer value
 * until the pass that covers it has run. DokumentNazwa maps a warehouse document symbol to a
 * display label, which OdczytParam uses when filling the start-name hints.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Linq.Expressions;

namespace Ixvanix
{
    class ParBaza
    {
        //- pogrupowane w sekcje -----------------------------------------------------------------
        //- Połączenie z bazą: sekcja podczytywana w formie startowej ----------------------------
        public static string BazaRodzaj = "";
        public static string BazaNazwa = "";
        public static string BazaConStr = "";
        /// <summary>
        /// Only OdczytStart sets BazaPolaczenie and the other connection fields. If it is never
        /// called, or finds no connection entry, they all stay empty strings.
        /// </summary>
        public static string BazaPolaczenie = "";
        public static string BazaLokalizacja = "";
        public static string BazaPort = "";
        public static string BazaLogin = "";
        public static string BazaHaslo = "";
        //- Inne parametry startowe: sekcja podczytywana w formie startowej ----------------------
        //|- parametry kopii zapasowej
        public static bool Kopia = false;
        public static string KopiaFolder = "";
        /// <summary>
        /// Parsed with Convert.ToInt32 in OdczytParam, so stored text that is not a whole number
        /// throws there instead of becoming zero.
        /// </summary>
        public static int KopiaLiczba = 0;
        public static string KopiaOstatnia = "";
        //- Dokument
        //|- numeracja dokumentów
        public static bool NumerAuto;
        /// <summary>
        /// The numbering flags have no initializer, so they stay false until OdczytParam runs.
        /// After that, only a stored value of exactly "1" makes one true.
        /// </summary>
        public static bool NumerEdycja;
        public static bool NumerCiagi;
        /// <summary>
        /// The template and reset settings are kept as raw text, for example
        /// "Numer/Miesiąc[2]/Rok[4]" with separator "/". Nothing in this class interprets them.
        /// </summary>
        public static string NumerSzablon = "";
        public static string NumerSeparator = "";
        public static string NumerZerowanie = "";
        //|- VAT
        public static string VATSposob = "";
        /// <summary>
        /// VAT rates are one comma-joined string such as "23,8,0,zw". Splitting it into single
        /// rates is left to whoever reads the field.
        /// </summary>
        public static string VATStawki = "";
        //|- oznaczenia na dokumentach
        public static string DokumentNazwaOrg = "";
        public static string DokumentNazwaKop1 = "";
        public static string DokumentNazwaKop2 = "";
        //- parametry do podpowiedzi startowej
        public static string StartDokument = "";
        public static string StartWystawil = "";
        /// <summary>
        /// Each Start dictionary is keyed by a document symbol taken from ParProg.DokMag.
        /// OdczytParam writes one entry per symbol through the indexer, so a repeated read
        /// overwrites entries instead of throwing.
        /// </summary>
        public static Dictionary<string, string> StartNazwa = new Dictionary<string, string>();
        public static Dictionary<string, string> StartPrzeznaczenie = new Dictionary<string, string>();
        public static Dictionary<string, string> StartUkryj = new Dictionary<string, string>();
        public static Dictionary<string, string> StartTransport = new Dictionary<string, string>();
        public static Dictionary<string, string> StartZatwierdzil = new Dictionary<string, string>();
        public static Dictionary<string, string> StartCeny = new Dictionary<string, string>();
        public static Dictionary<string, string> StartStopka = new Dictionary<string, string>();
        //-------------------------------------------------------------------------------------------
        public static string PoczatkoweWystawil = "";

        //- Wyglad raportu
        //|- Nagłówek raportu
        public static string RaportNaglowek1 = "";
        public static string RaportNaglowek2 = "";
        public static string RaportNaglowek3 = "";
        public static string RaportNaglowek4 = "";
        public static string RaportNaglowek5 = "";
        public static string RaportNaglowekWydruk = "";
        //|- Logo raportu
        public static Image RaportLogo = null;
        /// <summary>
        /// Stored as text and converted with Convert.ToSingle, which uses the current culture's
        /// decimal separator when the stored value is parsed.
        /// </summary>
        public static float RaportLogoFormat = 1;
        //|- Stopka raportu
        public static string RaportStopkaZam = "";
        public static string RaportStopkaOfe = "";
        public static string RaportStopkaZap = "";
        public static string RaportStopkaPro2 = "";
        /// <summary>
        /// These footer initializers only hold until OdczytRaport runs. It overwrites every one of
        /// them from stored text.
        /// </summary>
        public static bool RaportStopkaProgram = true;
        public static bool RaportStopkaWersja = true;
        public static bool RaportStopkaStrona = true;
        /// <summary>
        /// Starts as true, but OdczytRaport sets it true only when the stored value is exactly "1".
        /// Its second argument there is "0", unlike the other three footer flags.
        /// </summary>
        public static bool RaportStopkaData = true;
        //|- Element: Font i czcionki
        public static string RaportFont = "Microsoft Sans Serif";
        //|- Element: Kolory i rozmiary czcionek
        public static int RaportEleTytulSize = 16;
        /// <summary>
        /// Colours are kept as names such as "Blue", "Gray" or "Transparent". They are never
        /// converted to Color here, so a name that does not parse only shows up where the field is
        /// used.
        /// </summary>
        public static string RaportEleTytulForeColor = "";
        public static string RaportEleTytulBackColor = "";
        /// <summary>
        /// The initializer is 12, while OdczytRaport passes "14" for this key. Which value is in
        /// effect depends on whether OdczytRaport has run.
        /// </summary>
        public static int RaportElePodtytulSize = 12;
        public static string RaportElePodtytulForeColor = "";
        public static string RaportElePodtytulBackColor = "";
        public static int RaportEleSekcjaSize = 12;
        public static string RaportEleSekcjaForeColor = "";
        public static string RaportEleSekcjaBackColor = "";
        public static int RaportEleTekstSize = 9;
        public static string RaportEleTekstForeColor = "";
        public static string RaportEleTekstBackColor = "";
        public static int RaportEleTabNaglowekSize = 9;
        public static string RaportEleTabNaglowekForeColor = "";
        public static string RaportEleTabNaglowekBackColor = "";
        public static int RaportEleTabWierszSize = 9;
        public static string RaportEleTabWierszForeColor = "";
        public static string RaportEleTabWierszBackColor = "";
        public static int RaportEleNaglowekSize = 10;
        public static string RaportEleNaglowekForeColor = "";
        public static string RaportEleNaglowekBackColor = "";
        public static int RaportEleStopkaSize = 8;
        public static string RaportEleStopkaForeColor = "";
        public static string RaportEleStopkaBackColor = "";
        //|- Element: Linie
        public static int RaportLinLinieSize = 1;
        /// <summary>
        /// Line colour and type are both kept as text, the type as a code such as "1". Only the
        /// size is parsed to an integer.
        /// </summary>
        public static string RaportLinLinieColor = "";
        public static string RaportLinLinieType = "";
        public static int RaportLinNaglowekSize = 1;
        public static string RaportLinNaglowekColor = "";
        public static string RaportLinNaglowekType = "";
        public static int RaportLinStopkaSize = 1; 
        public static string RaportLinStopkaColor = "";
        public static string RaportLinStopkaType = "";
        //|- Widok
        public static bool WidokTabelaNetto;
        /// <summary>
        /// The six view flags have no initializer. OdczytParam sets each one with the same rule:
        /// true only for stored text "1".
        /// </summary>
        public static bool WidokTabelaVat;
        public static bool WidokTabelaBrutto;
        public static bool WidokDrukNetto;
        public static bool WidokDrukVat;
        public static bool WidokDrukBrutto;
        //-------------------------------------------------------------------------------------------
        //- odczyt pełny -------------------------------------------------------------------------
        public static void OdczytStart()
        {
            // The connection entry is read first. Its text also serves as the lookup key for the
            // detailed login fields below.
            BazaPolaczenie = FunReg.ProgKeyRead("Baza danych", "");
            // When the entry is empty the detailed read is skipped. The six ref fields then keep
            // whatever they held before, which is empty strings on first use.
            if (BazaPolaczenie.Length > 0)
            {
                // All six fields are passed by ref, so BaseKeyReadLogin writes straight into the
                // static fields.
                FunReg.BaseKeyReadLogin(BazaPolaczenie, ref BazaRodzaj, ref BazaLokalizacja, ref BazaPort, ref BazaNazwa, ref BazaLogin, ref BazaHaslo);
            }

        }
        //- odczyt parametrow --------------------
        public static void OdczytParam()
        {
            // Each flag is true only when the stored text equals "1". Any other text, including
            // "0", "true" or an empty string, gives false.
            Kopia = FunBaza.ParametrOdczyt("BazaKopia", "0") == "1" ? true : false;
            KopiaFolder = FunBaza.ParametrOdczyt("BazaKopiaFolder", "");
            // Convert.ToInt32 throws FormatException on non-numeric text, so a bad stored count
            // stops the rest of OdczytParam from running.
            KopiaLiczba = Convert.ToInt32(FunBaza.ParametrOdczyt("BazaKopiaLiczba", "1"));
            KopiaOstatnia = FunBaza.ParametrOdczyt("BazaKopiaOstatnia", "");

            NumerAuto = FunBaza.ParametrOdczyt("NumerAuto", "1") == "1" ? true : false;
            NumerEdycja = FunBaza.ParametrOdczyt("NumerEdycja", "0") == "1" ? true : false;
            NumerCiagi = FunBaza.ParametrOdczyt("NumerCiagi", "0") == "1" ? true : false;
            // The template uses "/" in the same way as the separator read on the next line. The
            // two settings are stored independently and are not checked against each other here.
            NumerSzablon = FunBaza.ParametrOdczyt("NumerSzablon", "Numer/Miesiąc[2]/Rok[4]");
            NumerSeparator = FunBaza.ParametrOdczyt("NumerSeparator", "/");
            NumerZerowanie = FunBaza.ParametrOdczyt("NumerZerowanie", "Miesiąc");

            VATSposob = FunBaza.ParametrOdczyt("VATSposob", "Netto");
            VATStawki = FunBaza.ParametrOdczyt("VATStawki", "23,8,0,zw");

            //- Dokument: oznaczenia na dokumentach --
            DokumentNazwaOrg = FunBaza.ParametrOdczyt("DokumentNazwaOrg", "Oryginał");
            DokumentNazwaKop1 = FunBaza.ParametrOdczyt("DokumentNazwaKop1", "Kopia");
            DokumentNazwaKop2 = FunBaza.ParametrOdczyt("DokumentNazwaKop2", "Kopia");

            //- Start: dokumenty ---------------------
            StartDokument = FunBaza.ParametrOdczyt("StartDokument", "(brak)");
            StartWystawil = FunBaza.ParametrOdczyt("StartWystawil", "");
            // Seven separate passes run over the same ParProg.DokMag symbols, one per dictionary.
            // Each stored key is the symbol followed by a fixed suffix, for example "WZ" +
            // "StartNazwa" gives "WZStartNazwa".
            foreach (string symbol in ParProg.DokMag)
            {
                // The label from DokumentNazwa is passed with the key. For "PZ" that label is "PZ
                // - Przyjęcie z zewnątrz", and for a symbol DokumentNazwa does not know it is
                // "???".
                StartNazwa[symbol] = FunBaza.ParametrOdczyt(symbol + "StartNazwa", DokumentNazwa(symbol));
            }
            foreach (string symbol in ParProg.DokMag)
            {
                StartUkryj[symbol] = FunBaza.ParametrOdczyt(symbol + "StartUkryj", "");
            }
            foreach (string symbol in ParProg.DokMag)
            {
                StartPrzeznaczenie[symbol] = FunBaza.ParametrOdczyt(symbol + "StartPrzeznaczenie", "");
            }
            foreach (string symbol in ParProg.DokMag)
            {
                StartTransport[symbol] = FunBaza.ParametrOdczyt(symbol + "StartTransport", "");
            }
            foreach (string symbol in ParProg.DokMag)
            {
                // The suffix here is spelled "StartZatwiedzil", so any code that writes this
                // setting must use exactly the same key text to be read back.
                StartZatwierdzil[symbol] = FunBaza.ParametrOdczyt(symbol + "StartZatwiedzil", "");
            }
            foreach (string symbol in ParProg.DokMag)
            {
                // This is the only start hint passed a non-empty literal, "Brak". The other hints
                // besides the name are passed "".
                StartCeny[symbol] = FunBaza.ParametrOdczyt(symbol + "StartCeny", "Brak");
            }
            foreach (string symbol in ParProg.DokMag)
            {
                StartStopka[symbol] = FunBaza.ParametrOdczyt(symbol + "StartStopka", "");
            }

            //- Widok --------------------------------
            WidokTabelaNetto = FunBaza.ParametrOdczyt("WidokTabelaNetto", "0") == "1" ? true : false;
            // Same "1"-only rule as the flag above. The table and print flags are independent, so
            // a value can be shown on screen but not printed, or the other way round.
            WidokTabelaVat = FunBaza.ParametrOdczyt("WidokTabelaVat", "0") == "1" ? true : false;
            WidokTabelaBrutto = FunBaza.ParametrOdczyt("WidokTabelaBrutto", "0") == "1" ? true : false;
            WidokDrukNetto = FunBaza.ParametrOdczyt("WidokDrukNetto", "0") == "1" ? true : false;
            WidokDrukVat = FunBaza.ParametrOdczyt("WidokDrukVat", "0") == "1" ? true : false;
            WidokDrukBrutto = FunBaza.ParametrOdczyt("WidokDrukBrutto", "0") == "1" ? true : false;
        }
        //------------------------
        public static string DokumentNazwa(string par_symbol)
        {
            // The symbol is matched with exact, case-sensitive string equality. "pz" or " PZ"
            // falls through to the final branch.
            if (par_symbol == "PZ")
            {
                return "PZ - Przyjęcie z zewnątrz";
            }
            else if (par_symbol == "WZ")
            {
                return "WZ - Wydanie na zewnątrz";
            }
            else if (par_symbol == "PW")
            {
                return "PW - Przyjęcie wyrobu";
            }
            else if (par_symbol == "RW")
            {
                return "RW - Rozchód wewnętrzny";
            }
            else if (par_symbol == "ZW")
            {
                return "ZW - Zwrot wewnętrzny";
            }
            else if (par_symbol == "MM")
            {
                return "MM - Przesunięcie międzymagazynowe";
            }
            else if (par_symbol == "PL")
            {
                return "PL - Protokół likwidacji";
            }
            else if (par_symbol == "PZP")
            {
                // Each symbol ending in P returns the same description as its base symbol, with
                // the longer symbol in front. "PZP" and "PZ" share "Przyjęcie z zewnątrz".
                return "PZP - Przyjęcie z zewnątrz";
            }
            else if (par_symbol == "WZP")
            {
                return "WZP - Wydanie na zewnątrz";
            }
            else if (par_symbol == "PWP")
            {
                return "PWP - Przyjęcie wyrobu";
            }
            else if (par_symbol == "RWP")
            {
                return "RWP - Rozchód wewnętrzny";
            }
            else if (par_symbol == "ZWP")
            {
                return "ZWP - Zwrot wewnętrzny";
            }
            else if (par_symbol == "MMP")
            {
                return "MMP - Przesunięcie międzymagazynowe";
            }
            else if (par_symbol == "PLP")
            {
                return "PLP - Protokół likwidacji";
            }
            else
            {
                // Unknown, empty and null symbols all get "???". Comparing null with == is false
                // for every branch, so no exception is thrown.
                return "???";
            }
        }
        //- odczyt parametrow raportu ------------
        public static void OdczytRaport()
        {
            // The first header line and the four footer texts are passed a placeholder that tells
            // the user where in the menu to change them.
            RaportNaglowek1 = FunBaza.ParametrOdczyt("RaportNaglowek1", "<zmień tekst> - menu Narzędzia, polecenie Parametry dokumentów, karta Nagłówek");
            RaportNaglowek2 = FunBaza.ParametrOdczyt("RaportNaglowek2", "Nagłówek raportu - linia 2");
            RaportNaglowek3 = FunBaza.ParametrOdczyt("RaportNaglowek3", "Nagłówek raportu - linia 3");
            RaportNaglowek4 = FunBaza.ParametrOdczyt("RaportNaglowek4", "Nagłówek raportu - linia 4");
            RaportNaglowek5 = FunBaza.ParametrOdczyt("RaportNaglowek5", "Nagłówek raportu - linia 5");
            // The header print switch stays a string ("1" is passed here) and is not turned into a
            // bool like the footer flags below.
            RaportNaglowekWydruk = FunBaza.ParametrOdczyt("RaportNaglowekWydruk", "1");

            RaportStopkaZam = FunBaza.ParametrOdczyt("RaportStopkaZam", "<zmień tekst> - menu Narzędzia, polecenie Parametry dokumentów, karta Stopka");
            RaportStopkaOfe = FunBaza.ParametrOdczyt("RaportStopkaOfe", "<zmień tekst> - menu Narzędzia, polecenie Parametry dokumentów, karta Stopka");
            RaportStopkaZap = FunBaza.ParametrOdczyt("RaportStopkaZap", "<zmień tekst> - menu Narzędzia, polecenie Parametry dokumentów, karta Stopka");
            RaportStopkaPro2 = FunBaza.ParametrOdczyt("RaportStopkaPro2", "<zmień tekst> - menu Narzędzia, polecenie Parametry dokumentów, karta Stopka");
            var wartosc = FunBaza.ParametrOdczyt("RaportLogoFormat", "1");
            // Convert.ToSingle follows the current culture. Under a culture that uses a comma,
            // "1,5" parses to 1.5, while "1.5" either throws or is read differently.
            RaportLogoFormat = Convert.ToSingle(wartosc);
            wartosc = FunBaza.ParametrOdczyt("RaportStopkaProgram", "1");
            // Written as an explicit if/else but following the same rule as OdczytParam's flags:
            // exactly "1" gives true, any other text gives false.
            if (wartosc == "1")
            {
                RaportStopkaProgram = true;
            }
            else
            {
                RaportStopkaProgram = false;
            }
            wartosc = FunBaza.ParametrOdczyt("RaportStopkaWersja", "1");
            if (wartosc == "1")
            {
                RaportStopkaWersja = true;
            }
            else
            {
                RaportStopkaWersja = false;
            }
            wartosc = FunBaza.ParametrOdczyt("RaportStopkaStrona", "1");
            if (wartosc == "1")
            {
                RaportStopkaStrona = true;
            }
            else
            {
                RaportStopkaStrona = false;
            }
            wartosc = FunBaza.ParametrOdczyt("RaportStopkaData", "0");
            if (wartosc == "1")
            {
                RaportStopkaData = true;
            }
            else
            {
                RaportStopkaData = false;
            }

            // A null stream means no logo is stored. RaportLogo is then reset to null, so a logo
            // loaded by an earlier call is dropped.
            var strumien = FunBaza.ParametrImageOdczyt("RaportLogo");
            if (strumien != null)
            {
                // GDI+ images created by Image.FromStream need their source stream to stay open
                // while the image is in use. The stream is therefore not disposed here.
                RaportLogo = Image.FromStream(strumien);
            }
            else
            {
                RaportLogo = null;
            }


            // The stored family name is checked by building a throwaway 10-point Font. GDI+
            // replaces an unknown family with a substitute, so Font.Name then differs from the
            // requested name.
            RaportFont = FunBaza.ParametrOdczyt("RaportFont", "Microsoft Sans Serif");
            Font Fo = new Font(RaportFont, 10f);
            if (Fo.Name != RaportFont)
            {
                // A name that does not match falls back to the system's generic sans-serif family
                // name. For example, a stored name of a font that is not installed is replaced by
                // the generic sans-serif name.
                RaportFont = FontFamily.GenericSansSerif.Name;
            }
            // Font holds a GDI handle, so the probe font is disposed once its Name has been
            // compared.
            Fo.Dispose();

            // Each element size uses Convert.ToInt32. Non-numeric stored text throws and stops
            // every read that follows in this method, including the line settings.
            RaportEleTytulSize = Convert.ToInt32(FunBaza.ParametrOdczyt("RaportEleTytulSize", "16"));
            RaportEleTytulForeColor = FunBaza.ParametrOdczyt("RaportEleTytulForeColor", "Blue");
            RaportEleTytulBackColor = FunBaza.ParametrOdczyt("RaportEleTytulBackColor", "Transparent");

            RaportElePodtytulSize = Convert.ToInt32(FunBaza.ParametrOdczyt("RaportElePodtytulSize", "14"));
            RaportElePodtytulForeColor = FunBaza.ParametrOdczyt("RaportElePodtytulForeColor", "Gray");
            RaportElePodtytulBackColor = FunBaza.ParametrOdczyt("RaportElePodtytulBackColor", "Transparent");

            RaportEleSekcjaSize = Convert.ToInt32(FunBaza.ParametrOdczyt("RaportEleSekcjaSize", "12"));
            RaportEleSekcjaForeColor = FunBaza.ParametrOdczyt("RaportEleSekcjaForeColor", "Black");
            RaportEleSekcjaBackColor = FunBaza.ParametrOdczyt("RaportEleSekcjaBackColor", "WhiteSmoke");

            RaportEleTekstSize = Convert.ToInt32(FunBaza.ParametrOdczyt("RaportEleTekstSize", "9"));
            RaportEleTekstForeColor = FunBaza.ParametrOdczyt("RaportEleTekstForeColor", "Black");
            RaportEleTekstBackColor = FunBaza.ParametrOdczyt("RaportEleTekstBackColor", "Transparent");

            RaportEleTabNaglowekSize = Convert.ToInt32(FunBaza.ParametrOdczyt("RaportEleTabNaglowekSize", "9"));
            RaportEleTabNaglowekForeColor = FunBaza.ParametrOdczyt("RaportEleTabNaglowekForeColor", "Black");
            RaportEleTabNaglowekBackColor = FunBaza.ParametrOdczyt("RaportEleTabNaglowekBackColor", "Transparent");

            RaportEleTabWierszSize = Convert.ToInt32(FunBaza.ParametrOdczyt("RaportEleTabWierszSize", "9"));
            RaportEleTabWierszForeColor = FunBaza.ParametrOdczyt("RaportEleTabWierszForeColor", "Black");
            RaportEleTabWierszBackColor = FunBaza.ParametrOdczyt("RaportEleTabWierszBackColor", "Transparent");

            RaportEleNaglowekSize = Convert.ToInt32(FunBaza.ParametrOdczyt("RaportEleNaglowekSize", "10"));
            RaportEleNaglowekForeColor = FunBaza.ParametrOdczyt("RaportEleNaglowekForeColor", "Black");
            RaportEleNaglowekBackColor = FunBaza.ParametrOdczyt("RaportEleNaglowekBackColor", "Transparent");

            RaportEleStopkaSize = Convert.ToInt32(FunBaza.ParametrOdczyt("RaportEleStopkaSize", "8"));
            RaportEleStopkaForeColor = FunBaza.ParametrOdczyt("RaportEleStopkaForeColor", "Black");
            RaportEleStopkaBackColor = FunBaza.ParametrOdczyt("RaportEleStopkaBackColor", "Transparent");

            // The three line groups follow the same pattern: the width is parsed to int, while
            // colour and type stay as text.
            RaportLinLinieSize = Convert.ToInt32(FunBaza.ParametrOdczyt("RaportLinLinieSize", "1"));
            RaportLinLinieColor = FunBaza.ParametrOdczyt("RaportLinLinieColor", "Gray");
            RaportLinLinieType = FunBaza.ParametrOdczyt("RaportLinLinieType", "1");

            RaportLinNaglowekSize = Convert.ToInt32(FunBaza.ParametrOdczyt("RaportLinNaglowekSize", "1"));
            RaportLinNaglowekColor = FunBaza.ParametrOdczyt("RaportLinNaglowekColor", "Gray");
            RaportLinNaglowekType = FunBaza.ParametrOdczyt("RaportLinNaglowekType", "1");

            RaportLinStopkaSize = Convert.ToInt32(FunBaza.ParametrOdczyt("RaportLinStopkaSize", "1"));
            RaportLinStopkaColor = FunBaza.ParametrOdczyt("RaportLinStopkaColor", "Gray");
            // This is the last read, so a failure earlier in OdczytRaport leaves these footer line
            // fields at their previous values.
            RaportLinStopkaType = FunBaza.ParametrOdczyt("RaportLinStopkaType", "1");
        }
    }
}
