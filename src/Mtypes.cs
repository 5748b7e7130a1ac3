/*
 * Declares three structs that only carry fields, mostly strings plus a few integer ids and one
 * flag; with no constructors or methods, each field starts at null, zero or false until a caller
 * sets it.
 */
using System;
using System.Windows.Forms;

namespace Ixvanix {
    /// <summary>
    /// Being internal, unlike the two public structs below, this one can be used only inside its
    /// own assembly.
    /// </summary>
    internal struct ParametryKartoteki {
        public Int64  dok_id;
		public Int32 rej_id ;
		public string rej_nazwa;
		public Boolean edycja;
		public string symbol;
		public string nazwa;
		public string numer;
		public string status;
        }//ParametryKartoteki
    public struct ParametryDruku {
        public string drukarka;
        public string papier;
        public string orientacja;
        public string podajnik;
        public string marginesy;
        }//ParametryDruku
    public struct ParametryRaportu {
        public string maska;
        public Int32 rej_id;
        public string  rej_nrod;
        public string rej_nrdo;
        public string rej_docs;
        public Int64 dok_id;        
        public string  tytul;
        public string  podtytul;
        public string  nazwa_kar;
        public string  nazwa_dok;
        public string filtr;
        public string komenda;
        public string komsuma;
        public string menu_tag;
    }//ParametryRaportu



}//namespace
