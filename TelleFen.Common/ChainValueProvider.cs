using System;
using TelleFen.Common.ValueProviders.Interfaces;

namespace TelleFen.Common.ChainedRules.Implementations
{
    /// <summary>
    /// One link of a chain: provides through ValueProvider when Predicate holds, else hands the item to
    /// NextValueProvider; the default value when there is no next link.
    /// </summary>
    public class ChainValueProvider<TIn, TOut> : IValueProvider<TIn, TOut>
    {
        public Func<TIn, bool> Predicate { get; set; }
        public IValueProvider<TIn, TOut> ValueProvider { get; set; }
        public IValueProvider<TIn, TOut> NextValueProvider { get; set; }

        public TOut Provide(TIn item)
        {
            if (Predicate(item)) return ValueProvider.Provide(item);
            return NextValueProvider != null ? NextValueProvider.Provide(item) : default;
        }
    }
}
