/*
 * Holds three supply labels as string constants: Intra-State, Inter-State and Export.
 */
namespace WELMERIO.Data.Structure
{
    public struct GSTPoS
    {        
        public const string IntraState = "Intra-State";
        public const string InterState = "Inter-State";
        public const string Export ="Export";
    }
}
