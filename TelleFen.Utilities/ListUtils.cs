using System.Collections.Generic;

namespace TelleFen.Utilities
{
    public static class ListUtils
    {
        public static bool IsNullOrEmptyIList<T>(this IList<T> list) => list == null || list.Count == 0;
    }
}
