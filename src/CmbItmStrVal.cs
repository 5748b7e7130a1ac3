namespace Ixvanix
{
    /// <summary>
    /// Pozycja listy wiązanej przez DisplayMember "Display" i ValueMember "Value", z dodatkowym
    /// tekstem (Tag).
    /// </summary>
    public class CmbItmStrVal
    {
        public string Display { get; set; }
        public string Value { get; set; }
        public string Tag { get; set; }

        public CmbItmStrVal(string par_display, string par_value, string par_tag)
        {
            Display = par_display;
            Value = par_value;
            Tag = par_tag;
        }

        public override string ToString()
        {
            return Display;
        }
    }
}
