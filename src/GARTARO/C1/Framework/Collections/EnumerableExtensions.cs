using System.Collections.Generic;
using System.Linq;

namespace GARTARO.C1.Framework.Collections
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// True for a null sequence and for one without elements.
        /// </summary>
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> argSequence)
        {
            return argSequence == null || !argSequence.Any();
        }
    }
}
