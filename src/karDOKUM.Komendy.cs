/*
 * Holds shared SQL fragments for listing rows of mag_dokumenty: a base column list, a sort clause
 * and a summed total column.
 */
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PdfSharp.Pdf.Annotations;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Net.Mail;

namespace Ixvanix
{
    public partial class karDOKUM : System.Windows.Forms.Form
    {
        /// <summary>
        /// Ends with a space after the table name so a filter or ORDER BY clause can be appended
        /// directly.
        /// </summary>
        public static string komSELECT = "SELECT dok_id, symbol, nazwa, numer, data, " +
            "podstawa, kon_nazwa, kon_nip, kon_adres, kon_kontakt, kon_kraj, " +
            "razem, ceny, przeznaczenie, transport, uwagi, notatki, wystawil, zatwierdzil " +
            "FROM mag_dokumenty ";
        /// <summary>
        /// Sorts by day, newest first, with the time part stripped. Within a day, numer is
        /// left-padded with spaces to 20 characters, so longer numbers sort first, for example "10"
        /// before "9".
        /// </summary>
        private static string komORDER = "ORDER BY DATEADD(dd, 0, DATEDIFF(dd, 0, data)) DESC, "
            + "REPLICATE(' ',20 - LEN(numer)) + numer DESC";
        private static string polaSUMA = "sum(razem) as razem";
    }
}
