namespace TelleFen.Common.ValueProviders.Interfaces
{
    public interface IValueProvider<in TIn, out TOut>
    {
        TOut Provide(TIn item);
    }

    public interface IProvider<out T>
    {
        T Provide();
    }
}
