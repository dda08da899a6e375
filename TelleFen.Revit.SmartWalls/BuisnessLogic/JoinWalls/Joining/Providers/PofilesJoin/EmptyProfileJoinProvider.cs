/*
 * Terminal provider that always returns null, meaning no joined profile; the chain factory uses it
 * as its last link.
 */
using System.Collections.Generic;
using TelleFen.Common.ValueProviders.Interfaces;
using TelleFen.Revit.SmartWalls.Classes.Profile.Interfaces;
using TelleFen.Revit.SmartWalls.Classes.WallInformation;

namespace TelleFen.Revit.SmartWalls.BuisnessLogic.JoinWalls.Joining.Providers.PofilesJoin
{
    public class EmptyProfileJoinProvider:IValueProvider<List<WallInfo>,IJoinedWallProfile>
    {
        public IJoinedWallProfile Provide(List<WallInfo> item)
        {
            return null;
        }
    }
}
