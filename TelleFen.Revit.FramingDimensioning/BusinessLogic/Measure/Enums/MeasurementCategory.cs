namespace TelleFen.Revit.FramingDimensioning.BusinessLogic.Measure.Enums
{
    public enum MeasurementCategory
    {
        Straight = 0,
        Sloped = 1
    }
}
