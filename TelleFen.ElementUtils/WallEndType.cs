namespace TelleFen.ElementUtils.WallUtils
{
    public enum WallEndType
    {
        Bottom = 0,
        Top = 1
    }
}
