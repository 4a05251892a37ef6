/*
 * Declares three plain value-holder structs: a long with a currency string, a long alone, and a
 * time string; each constructor only copies its arguments into the public fields.
 */
namespace org.ElvoMex.Core.Translation
{
    public struct TextFormatValueCur
    {
        public long Value;
        public string Cur;

        public TextFormatValueCur(long value, string cur)
        {
            Value = value;
            Cur = cur;
        }
    }

    public struct TextFormatValue
    {
        public long Value;

        public TextFormatValue(long value)
        {
            Value = value;
        }
    }


    public struct TextFormatTime
    {
        public string Time;
        
        public TextFormatTime( string time)
        {
            Time = time;
        }
    }
}
