/*
 * Shared support for the UI tests. A static constructor points HOME and the registry path at a
 * temp folder created anew on each run. A timer that ticks while a modal window runs its own
 * message loop answers dialogs and message boxes. Reflection helpers read private fields and call
 * private handlers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ixvanix.Tests
{
    /// <summary>
    /// Test surroundings: a throwaway registry (HOME) and answers for modal windows.
    /// </summary>
    static class Srodowisko
    {
        /// <summary>
        /// A new GUID per run keeps runs from sharing settings or files.
        /// </summary>
        public static readonly string Katalog = Path.Combine(Path.GetTempPath(), "ixvanix-testy-" + Guid.NewGuid().ToString("N"));

        static Srodowisko()
        {
            Directory.CreateDirectory(Katalog);
            Environment.SetEnvironmentVariable("HOME", Katalog);
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Katalog, "registry"));
        }

        public static void Przygotuj() { }

        /// <summary>
        /// Calls par_akcja for each modal window of type T that opens while par_dzialanie runs.
        /// </summary>
        public static void Odpowiadaj<T>(Action<T> par_akcja, Action par_dzialanie) where T : Form
        {
            // Runs par_dzialanie with a handler that reacts to any visible modal window of type T.
            Obsluz(f => f is T, f => par_akcja((T)f), par_dzialanie);
        }

        /// <summary>
        /// Answers each message box opened while par_dzialanie runs with par_odpowiedz and gives
        /// back their texts.
        /// </summary>
        public static List<string> Komunikaty(DialogResult par_odpowiedz, Action par_dzialanie)
        {
            List<string> teksty = new List<string>();
            // Message boxes are recognised by their runtime type name and their text is read from
            // a private field; the answer closes them.
            Obsluz(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                teksty.Add((string)Pole(f, "msgbox_text"));
                f.DialogResult = par_odpowiedz;
            }, par_dzialanie);
            return teksty;
        }

        /// <summary>
        /// The Windows Forms timer ticks on the UI thread, and it also ticks while par_dzialanie is
        /// blocked in ShowDialog, because the modal window pumps messages.
        /// </summary>
        static void Obsluz(Func<Form, bool> par_czy, Action<Form> par_akcja, Action par_dzialanie)
        {
            Timer zegar = new Timer { Interval = 100 };
            zegar.Tick += (s, e) =>
            {
                // LastOrDefault takes the most recently opened matching window, so nested dialogs
                // are answered innermost first.
                Form okno = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal && par_czy(f));
                if (okno != null)
                {
                    // The timer is stopped during par_akcja, so a dialog opened by the action does
                    // not start a second, re-entrant tick.
                    zegar.Stop();
                    par_akcja(okno);
                    zegar.Start();
                }
            };
            zegar.Start();
            try { par_dzialanie(); }
            finally { zegar.Stop(); zegar.Dispose(); }
        }

        public static object Pole(object par_obiekt, string par_nazwa)
        {
            // An unknown name makes GetField return null, so the call fails with
            // NullReferenceException.
            return par_obiekt.GetType().GetField(par_nazwa, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(par_obiekt);
        }

        public static object Wywolaj(object par_obiekt, string par_nazwa, params object[] par_arg)
        {
            MethodInfo m = par_obiekt.GetType().GetMethod(par_nazwa, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            // The exception from inside the handler is rethrown with its own stack, so asserts and
            // test output see the real error.
            try { return m.Invoke(par_obiekt, par_arg); }
            catch (TargetInvocationException ex) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw(); return null; }
        }
    }
}
