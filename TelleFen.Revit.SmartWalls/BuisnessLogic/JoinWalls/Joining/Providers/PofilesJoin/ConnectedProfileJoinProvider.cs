/*
 * Joins the profiles of two connected walls into one profile with openings, using only the first
 * two list entries. Three methods are tried in turn: uniting solids built from both contours,
 * merging the vector profiles along shared lines, and rebuilding the outline from the edges that
 * meet at the walls' connection point. The first method that gives a usable profile wins, and any
 * exception, including one from a list shorter than two, ends in a null result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelleFen.Common.ValueProviders.Interfaces;
using TelleFen.ElementExtentions;
using TelleFen.GeometryAnalyzer.Analyzers;
using TelleFen.Geometry;
using TelleFen.SplitExtentions.Models;
using TelleFen.Revit.SmartWalls.Classes.Profile.Implementations;
using TelleFen.Revit.SmartWalls.Classes.Profile.Interfaces;
using TelleFen.Revit.SmartWalls.Classes.WallInformation;
using Autodesk.Revit.DB;
using TelleFen.Geometry.Extensions;
using TelleFen.Utilities;
using Curve = Autodesk.Revit.DB.Curve;

namespace TelleFen.Revit.SmartWalls.BuisnessLogic.JoinWalls.Joining.Providers.PofilesJoin
{
    internal class ConnectedProfileJoinProvider :
        IValueProvider<List<WallInfo>, IJoinedWallProfile>
    {
        private readonly DocumentContainer _docH;

        public ConnectedProfileJoinProvider(DocumentContainer docH)
        {
            _docH = docH;
        }

        public IJoinedWallProfile Provide(List<WallInfo> wallInfos)
        {
            JoinedStraightWallProfile newWallProfile = null;
            try
            {
                // A profile from the solid union is used as it is, and its inner loops become
                // openings.
                var newProfile = JoinBySolids(wallInfos[0],wallInfos[1]);
                if (newProfile != null)
                {
                    newWallProfile = new JoinedStraightWallProfile
                    {
                        Profile = newProfile.ContourLoop.ConvertToArray(),
                        ProfileByV = newProfile
                    };
                    
                    if (!newProfile.InnerLoops.IsNullOrEmptyIList())
                        newProfile.InnerLoops.ForEach(loop => newWallProfile.OpeningsProfiles.Add(loop.ToCurveArray()));

                    return newWallProfile;
                }
                
                newProfile = ProfileByVectorsAnalyzer.JoinProfilesByCommonLines(wallInfos[0].WallProfile.ProfileByVectors,
                    wallInfos[1].WallProfile.ProfileByVectors, _docH.ShortCurveTolerance);
                // The merged contour must close within the short curve tolerance; otherwise the
                // edge-rebuild fallback below runs instead.
                if (newProfile != null && newProfile.ContourLoop.IsClosedLoop(_docH.ShortCurveTolerance))
                {
                    newProfile.MakeInnerLoopsGoFromBottomIfPossible();
                    newWallProfile = new JoinedStraightWallProfile
                    {
                        Profile = newProfile.ContourLoop.ConvertToArray(),
                        ProfileByV = newProfile
                    };
                    if (!newProfile.InnerLoops.IsNullOrEmptyIList())
                        newProfile.InnerLoops.ForEach(loop => newWallProfile.OpeningsProfiles.Add(loop.ToCurveArray()));
                }
                else
                {
                    // The fallback needs straight profiles; if either cast gives null, the member
                    // access throws and the catch leaves the result null.
                    var wallProfile1 = wallInfos[0].WallProfile as StraightWallProfile;
                    var wallProfile2 = wallInfos[1].WallProfile as StraightWallProfile;
                    var connectionPoint = wallProfile1.ProfileCurve.GetConnectionPoint(wallProfile2.ProfileCurve);
                    if (connectionPoint != null)
                    {
                        var connectionCurve = LineUtils.NewLineUnbound(connectionPoint, XYZ.BasisZ);
                        var profile1Curves = wallProfile1.Profile.ToList();
                        var profile2Curves = wallProfile2.Profile.ToList();
                        // Edges lying on the vertical line through the connection point are where
                        // the two outlines touch; both profiles must have at least one such edge.
                        var profileCommonCurves1 = profile1Curves.FindAll(x => x.IsOnCurve(connectionCurve));
                        var profileCommonCurves2 = profile2Curves.FindAll(x => x.IsOnCurve(connectionCurve));
                        if (profileCommonCurves1?.Count > 0 && profileCommonCurves2?.Count > 0)
                        {
                            var profileCommonCurves = new List<Curve>();
                            profileCommonCurves.AddRange(profileCommonCurves1);
                            profileCommonCurves.AddRange(profileCommonCurves2);
                            // The touching edges of both profiles are cut into consecutive
                            // segments between their endpoints sorted by height.
                            var commonCurves =
                                HelperProfileUtils.CalculateCommonProfileCurves(profileCommonCurves);
                            if (commonCurves?.Count > 0)
                            {
                                // Segments covered by edges of both profiles lie inside the joined
                                // outline and are dropped, while segments covered by only one
                                // profile stay as outer boundary. For edges spanning heights 0–3
                                // and 0–2, the segment 0–2 goes and 2–3 stays.
                                commonCurves.RemoveAll(x =>
                                    !x.IsOnCurves(profileCommonCurves) ||
                                    (x.IsOnCurves(profileCommonCurves1) && x.IsOnCurves(profileCommonCurves2)));

                                var allCurves = new List<Curve>();
                                allCurves.AddRange(commonCurves);
                                allCurves.AddRange(
                                    profile1Curves.FindAll(x => !x.IsOnCurve(connectionCurve)));
                                allCurves.AddRange(
                                    profile2Curves.FindAll(x => !x.IsOnCurve(connectionCurve)));
                                // The kept segments plus every edge off the vertical line are
                                // assembled into loops, and only loops closed within 0.0001
                                // survive.
                                var curvesLoops = CurvesAnalyzer.FindAllPossibleContourLoops(
                                    allCurves);
                                curvesLoops?.RemoveAll(x =>
                                    !x.CheckIfLoopIsClosed(null, 0.0001));

                                if (!curvesLoops.IsNullOrEmptyIList())
                                {
                                    var connectedCurvesLoops = new List<List<Curve>>();        
                                    curvesLoops.ForEach(x => 
                                        connectedCurvesLoops.Add(x.ConnectConnectedParallelCurves()));
                                    // After connected parallel curves are merged, loops are ranked
                                    // by total length; the longest becomes the outer contour and
                                    // the rest become openings.
                                    connectedCurvesLoops = connectedCurvesLoops
                                        .OrderByDescending(x => x.Sum(c => c.ApproximateLength)).ToList();

                                    newWallProfile = new JoinedStraightWallProfile()
                                    {
                                        Profile = connectedCurvesLoops[0].ConvertToArray(),
                                    };

                                    for (int i = 1; i < connectedCurvesLoops.Count; i++)
                                    {
                                        // Each extra loop is passed through
                                        // GetSequenceStartingWithNotHorizontalLine with the first
                                        // wall's curve direction before it is stored as an
                                        // opening.
                                        newWallProfile.OpeningsProfiles.Add(ElementOpeningsInfo
                                            .GetSequenceStartingWithNotHorizontalLine(
                                                connectedCurvesLoops[i], wallProfile1.ProfileCurve.GetVectorOfCurve())
                                            .ConvertToArray());
                                    }

                                    // Openings already on either wall are carried over unchanged,
                                    // after the loops found here.
                                    if (wallProfile1.OpeningsProfiles != null)
                                    {
                                        newWallProfile.OpeningsProfiles.AddRange(wallProfile1.OpeningsProfiles);
                                    }
                                    if (wallProfile2.OpeningsProfiles != null)
                                    {
                                        newWallProfile.OpeningsProfiles.AddRange(wallProfile2.OpeningsProfiles);
                                    }

                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                
            }

            return newWallProfile;
        }

        /// <summary>
        /// Builds a solid from each wall's contour using the reversed normal of the first profile's
        /// plane, unites the two solids, and reads profiles back from the union on the first wall's
        /// plane. A profile is returned only when exactly one comes out; a null solid, no profiles,
        /// several profiles or an exception give null, so Provide falls back.
        /// </summary>
        private ProfileByVectors JoinBySolids(WallInfo wallInfo1, WallInfo wallInfo2)
        {
            try
            {
                var contourDirection = wallInfo1.WallProfile.ProfileByVectors.PV.N.Negate();
                var raise = 0.3;
                var solid1 = wallInfo1.WallProfile.ProfileByVectors.GetSolidForContour(contourDirection,raise,true);

                if (solid1 == null)
                    return null;
                
                var solid2 = wallInfo2.WallProfile.ProfileByVectors.GetSolidForContour(contourDirection,raise,true);

                if (solid2 == null)
                    return null;

                var newSolid = BooleanOperationsUtils.ExecuteBooleanOperation(solid1,solid2,BooleanOperationsType.Union);

                var newProfiles = ProfileByVectorsAnalyzer.GetPosibleProfilesFromSolid(newSolid,
                    wallInfo1.WallProfile.ProfileByVectors.P, wallInfo1.WallProfile.ProfileByVectors.PV,
                    _docH.ShortCurveTolerance, false, null);
                    
                if (newProfiles != null && newProfiles.Count == 1)
                    return newProfiles[0];
            }
            catch (Exception)
            {
            }

            return null;
        }
        
    }
}
