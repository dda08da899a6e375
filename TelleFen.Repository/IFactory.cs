namespace TelleFen.Repository.Data.Factory.Interfaces
{
    public interface IFactory<out T, in TArg>
    {
        T Construct(TArg arg);
    }
}
