/*
 * Pairs text with a flag; ToString returns only Str, so a list display shows the text alone.
 */
namespace WELMERIO.Data.Structure
{
    public class StringBool
    {
        public StringBool(string str ,bool bol){Str=str;Bool=bol;}
        public string Str{get;set;}
        public bool Bool{get;set;}
        public override string ToString()
        {
            return Str;
        }
    }
}
