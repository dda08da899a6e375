/*
 * A wall profile made of a normal, a profile by vectors and several settable curves: base, by
 * location line parameter, internal and external.
 */
using Autodesk.Revit.DB;
using TelleFen.GeometryAnalyzer.ValueObjects;

namespace TelleFen.Revit.SmartWalls.Classes.Profile.Interfaces
{
    public interface IWallProfile
    {
        XYZ Normal { get; set; }
        ProfileByVectors ProfileByVectors { get; set; }
        Curve ProfileCurve { get; set; }
        Curve ProfileCurveByLocationLineParam { set; get; }

        Curve ProfileCurveInternal { get; set; }
        Curve ProfileCurveExternal { get; set; }
    }
}
