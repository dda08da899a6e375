/*
 * Builds the chain that chooses how two walls' profiles are joined, looking only at the first two
 * walls: when their profile curves meet within 0.0001 the connected-profile provider is used,
 * otherwise the gap provider, with the empty provider as the last link.
 */
using TelleFen.Common.ChainedRules.Implementations;
using TelleFen.Common.ValueProviders.Interfaces;
using TelleFen.ElementExtentions;
using TelleFen.Geometry;
using TelleFen.Repository.Data.Factory.Interfaces;
using TelleFen.Revit.SmartWalls.Classes.Profile.Interfaces;
using TelleFen.Revit.SmartWalls.Classes.WallInformation;
using System.Collections.Generic;

namespace TelleFen.Revit.SmartWalls.BuisnessLogic.JoinWalls.Joining.Providers.PofilesJoin
{
    public class ProfilesJoinChainFactory : IFactory<IValueProvider<List<WallInfo>, IJoinedWallProfile>,
        DocumentContainer>
    {
        public IValueProvider<List<WallInfo>, IJoinedWallProfile>
            Construct(DocumentContainer docH)
        {
            // The two predicates are exact opposites with the same tolerance, so every pair of
            // walls matches exactly one of the first two links.
            return new ChainValueProvider<List<WallInfo>, IJoinedWallProfile>
            {
                Predicate = walls => CurveUtils.AreConnected(walls[0].WallProfile.ProfileCurve,
                    walls[1].WallProfile.ProfileCurve, 0.0001),
                    
                ValueProvider = new ConnectedProfileJoinProvider(docH),
                
                NextValueProvider = new ChainValueProvider<List<WallInfo>, IJoinedWallProfile>
                {
                    Predicate = walls => !CurveUtils.AreConnected(walls[0].WallProfile.ProfileCurve,
                        walls[1].WallProfile.ProfileCurve, 0.0001),
                    ValueProvider = new ByGapProfileJoinProvider(docH),

                    NextValueProvider = new EmptyProfileJoinProvider()
                }
            };
        }

    }
}
