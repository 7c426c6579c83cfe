/*
 * A three-way choice with fixed values 0, 1 and 2, so stored integers keep their meaning.
 */
namespace WELMERIO.Forms.Transaction
{
    public enum YesNoOther
    {
        No = 0,
        Yes = 1,
        Other = 2,
    }
}
