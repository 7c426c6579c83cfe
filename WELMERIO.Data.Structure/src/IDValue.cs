/*
 * Pairs a numeric ID with text, fixed after construction; ToString gives ID=Value, so 7 and Cash
 * show as 7=Cash.
 */
using System;

namespace WELMERIO.Data.Structure
{   
    public class IDValue
    {       
        public IDValue(long lID, string sValue)
        {
            ID = lID; Value = sValue;
        }
        public override string ToString()
        {            
            return String.Format("{0}={1}", ID, Value);
        }
        public long ID { get; private set; }
        public string Value { get; private set; }
    }
}
