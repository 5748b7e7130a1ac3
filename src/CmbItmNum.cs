namespace Ixvanix
{
    /// <summary>
    /// Pozycja listy rozwijanej: liczba (Value) z opisem (Name); lista pokazuje opis.
    /// </summary>
    public class CmbItmNum
    {
        public int Value { get; set; }
        public string Name { get; set; }

        public CmbItmNum(int par_value, string par_name)
        {
            Value = par_value;
            Name = par_name;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
