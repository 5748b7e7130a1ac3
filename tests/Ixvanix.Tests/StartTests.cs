/*
 * Runs the program's Main by reflection while a callback given to Srodowisko.Odpowiadaj for
 * dlgDemo reads its message, enters a key, clicks activate and cancels; the assertions then check
 * what the callback captured and what remains afterwards.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Ixvanix.Tests
{
    public class StartTests
    {
        public StartTests() { Srodowisko.Przygotuj(); }

        [Fact]
        public void Start_ShowsMainWindowAndLicenceForm_LicenceRefusedClosesProgram()
        {
            bool glowneWidoczne = false;
            string komunikat = null, poAktywacji = null;
            Srodowisko.Odpowiadaj<dlgDemo>(okno =>
            {
                // Captured inside the callback because once Main returns, no karDOKUM is expected
                // to be open.
                glowneWidoczne = Application.OpenForms.OfType<karDOKUM>().Any(f => f.Visible);
                komunikat = ((Label)Srodowisko.Pole(okno, "labKomunikat")).Text;
                ((TextBox)Srodowisko.Pole(okno, "txtKlucz")).Text = "AAAA-BBBB";
                ((Button)Srodowisko.Pole(okno, "butAktywuj")).PerformClick();
                poAktywacji = ((Label)Srodowisko.Pole(okno, "labKomunikat")).Text;
                // Cancel acts as refusing the licence, which the later assertion expects to close
                // the main window.
                okno.DialogResult = DialogResult.Cancel;
            }, () =>
            {
                // Main is static and non-public, so the lookup needs the NonPublic flag.
                MethodInfo main = typeof(karDOKUM).Assembly.GetType("Ixvanix.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
                main.Invoke(null, null);
            });

            Assert.True(glowneWidoczne);
            Assert.Contains("nie potwierdził", komunikat);
            Assert.StartsWith("Aktywacja odrzucona", poAktywacji);
            Assert.Empty(Application.OpenForms.OfType<karDOKUM>());
            // The typed key is expected to be stored even though activation was refused.
            Assert.Equal("AAAA-BBBB", FunReg.ProgKeyRead("Licencja klucz", ""));
        }
    }
}
