using System;
using System.Collections.Generic;
using System.Linq;

namespace WELMERIO.Report.DBHelper.Classes
{
    /// <summary>
    /// Set helpers of the report data.
    /// </summary>
    public static class ReportEnumerableExtensions
    {
        /// <summary>
        /// Every row of the first set with its matching row of the second, or with null (the
        /// default) where the second set has none.
        /// </summary>
        public static IEnumerable<TResult> LeftOuterJoin<TOuter, TInner, TKey, TResult>(this IEnumerable<TOuter> outer, IEnumerable<TInner> inner,
            Func<TOuter, TKey> outerKey, Func<TInner, TKey> innerKey, Func<TOuter, TInner, TResult> result)
        {
            return outer.GroupJoin(inner, outerKey, innerKey, (o, matches) => new { o, matches })
                .SelectMany(g => g.matches.DefaultIfEmpty(), (g, i) => result(g.o, i));
        }

        /// <summary>
        /// An empty list gets one blank row, so the report it feeds still prints its layout.
        /// </summary>
        public static void NotEmptySet<T>(this IEnumerable<T> set) where T : new()
        {
            var list = set as ICollection<T>;
            if (list != null && list.Count == 0)
            {
                list.Add(new T());
            }
        }
    }
}
