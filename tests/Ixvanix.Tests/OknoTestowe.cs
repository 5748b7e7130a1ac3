/*
 * Opens a karDOKUM window ready for tests without running its Shown handler. The handler is
 * detached before Show, and the start-up steps that follow the licence check are redone here by
 * hand. Those steps connect to the database that ParBaza describes, select the PZ document symbol,
 * load the dictionaries and start the register list.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Ixvanix.Tests
{
    /// <summary>
    /// The main window behind the licence check: Load runs as the program runs it, then what Shown
    /// does after FunLic.Sprawdz, on the database that ParBaza names.
    /// </summary>
    static class OknoTestowe
    {
        public static karDOKUM Otworz()
        {
            karDOKUM okno = new karDOKUM();
            MethodInfo shown = typeof(karDOKUM).GetMethod("karDOKUM_Shown", BindingFlags.Instance | BindingFlags.NonPublic);
            // The delegate is rebuilt from the private method on this instance; it compares equal
            // to the one the form subscribed, so the removal works.
            okno.Shown -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), okno, shown);
            okno.Show();
            Application.DoEvents();

            ((StatusStrip)Srodowisko.Pole(okno, "statMenu")).Visible = ParProg.WidokStatusLinia;
            ToolStripComboBox rejestr = (ToolStripComboBox)Srodowisko.Pole(okno, "cmbrejestr");
            rejestr.Items.Add(new CmbItmNum(1, "Dokumenty"));
            if (ParProg.ProgramWersja != "Standard") rejestr.Items.Add(new CmbItmNum(0, "Pro formy"));
            rejestr.SelectedIndex = 0;
            string haslo = ParBaza.BazaHaslo, bl;
            // haslo is passed by ref and may be changed; on failure the message in bl becomes the
            // exception text.
            if (!FunBaza.BazaStart(okno, ParBaza.BazaRodzaj, ParBaza.BazaLokalizacja, ParBaza.BazaPort, ParBaza.BazaNazwa, ParBaza.BazaLogin, ref haslo, true, false, out bl))
                throw new InvalidOperationException(bl);
            typeof(karDOKUM).GetField("jest_baza", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(okno, true);
            // ParDok is read, changed and written back, so the new symbol reaches the window even
            // if the field holds a value type.
            FieldInfo pole = typeof(karDOKUM).GetField("ParDok", BindingFlags.Instance | BindingFlags.NonPublic);
            object pardok = pole.GetValue(okno);
            pardok.GetType().GetField("symbol").SetValue(pardok, "PZ");
            pole.SetValue(okno, pardok);
            Srodowisko.Wywolaj(okno, "SlownikOdswiez", "kontrahenci", "start", "PZ");
            Srodowisko.Wywolaj(okno, "SlownikOdswiez", "produkty", "start", "");
            // KartotekaStart must report true, otherwise the window is not usable.
            if (!(bool)Srodowisko.Wywolaj(okno, "KartotekaStart")) throw new InvalidOperationException("KartotekaStart");
            return okno;
        }
    }
}
