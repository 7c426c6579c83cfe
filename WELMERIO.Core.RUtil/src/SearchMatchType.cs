/*
 * Lists ways a search text can match: start, end, anywhere or whole, with or without case
 * sensitivity.
 */
namespace WELMERIO.Core.RUtil
{
    public enum SearchMatchType
    {
        StartsWith,
        EndsWith,
        ContainsIn,
        CompleteMatch,
        StartsWithCaseSensitive,
        EndsWithCaseSensitive,
        ContainsInCaseSensitive,
        CompleteMatchCaseSensitive
    }
}
