/*
 * Selects which status icon, if any, ShowToResultGrid puts beside each message line.
 */
namespace Activator 
{
    public enum GridMsgType
    {
        Info = 0,
        Error = 1,
        Waring = 2,
        None = 3
    }
}
