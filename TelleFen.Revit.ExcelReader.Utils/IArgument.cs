namespace TelleFen.Revit.ExcelReader.Utils
{
    public interface IArgument<T>
    {
        T Value { get; }
    }
}
