using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using TelleFen.ElementUtils;
using TelleFen.Geometry.Extensions;
using TelleFen.GeometryAnalyzer.ValueObjects;
using TelleFen.Revit.SmartWalls.Classes.Profile.Interfaces;
using TelleFen.SplitExtentions.SplitBusinessLogic;

namespace TelleFen.Revit.SmartWalls.Classes.Profile.Implementations
{
    /// <summary>
    /// The elevation of a straight wall: its location line at the wall's base, the rectangle up to its
    /// top, and a rectangle for each of its openings.
    /// </summary>
    public class StraightWallProfile : IWallProfile
    {
        public StraightWallProfile(Wall wall, List<SystemOpeningInfo> openings)
        {
            var box = wall.GetBoundingBox();
            var line = (Line)wall.GetLocationCurveCurveAsCopy();
            XYZ start = line.GetEndPoint(0), end = line.GetEndPoint(1);
            start = new XYZ(start.X, start.Y, box.Min.Z);
            end = new XYZ(end.X, end.Y, box.Min.Z);
            Normal = line.Direction.CrossProduct(XYZ.BasisZ);
            ProfileCurve = Line.CreateBound(start, end);
            ProfileCurveByLocationLineParam = ProfileCurve;
            ProfileCurveInternal = ProfileCurve.CreateTransformed(Transform.CreateTranslation(Normal * (-wall.Width / 2)));
            ProfileCurveExternal = ProfileCurve.CreateTransformed(Transform.CreateTranslation(Normal * (wall.Width / 2)));
            ProfileByVectors = new ProfileByVectors
            {
                ContourLoop = Rectangle(start, end, box.Max.Z - box.Min.Z),
                InnerLoops = openings.Select(x => Rectangle(x.Min, new XYZ(x.Max.X, x.Max.Y, x.Min.Z), x.Max.Z - x.Min.Z)).ToList(),
                P = start,
                PV = new PlaneVectors { X = line.Direction, Y = XYZ.BasisZ, N = Normal }
            };
            Profile = ProfileByVectors.ContourLoop.ConvertToArray();
            OpeningsProfiles = ProfileByVectors.InnerLoops.Select(x => x.ConvertToArray()).ToList();
        }

        public XYZ Normal { get; set; }
        public ProfileByVectors ProfileByVectors { get; set; }
        public Curve ProfileCurve { get; set; }
        public Curve ProfileCurveByLocationLineParam { get; set; }
        public Curve ProfileCurveInternal { get; set; }
        public Curve ProfileCurveExternal { get; set; }
        public CurveArray Profile { get; set; }
        public List<CurveArray> OpeningsProfiles { get; set; }

        /// <summary>Bottom, far side, top and near side of a vertical rectangle.</summary>
        internal static List<Curve> Rectangle(XYZ bottomStart, XYZ bottomEnd, double height)
        {
            var up = XYZ.BasisZ * height;
            return new List<Curve>
            {
                Line.CreateBound(bottomStart, bottomEnd), Line.CreateBound(bottomEnd, bottomEnd + up),
                Line.CreateBound(bottomEnd + up, bottomStart + up), Line.CreateBound(bottomStart + up, bottomStart)
            };
        }
    }
}
