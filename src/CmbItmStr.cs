namespace Ixvanix
{
    /// <summary>
    /// Pozycja listy rozwijanej: opis (Name) i tekst (Value), np. nagłówek i nazwa kolumny; lista
    /// pokazuje opis.
    /// </summary>
    public class CmbItmStr
    {
        public string Name { get; set; }
        public string Value { get; set; }

        public CmbItmStr(string par_name, string par_value)
        {
            Name = par_name;
            Value = par_value;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
