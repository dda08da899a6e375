namespace TelleFen.Revit.SmartWalls.BuisnessLogic.WallsInterlocking
{
    /// <summary>
    /// What kind of interlocking pass is being made; New is the zero default.
    /// </summary>
    public enum InterlockUpdateType
    {
        /// <summary>
        /// New Interlocking
        /// </summary>
        New = 0,

        /// <summary>
        /// Updating existing InterLocking
        /// </summary>
        Update = 1,

        /// <summary>
        /// Modified
        /// </summary>
        Modify = 2,

        ChangePosition = 3
    }
}
