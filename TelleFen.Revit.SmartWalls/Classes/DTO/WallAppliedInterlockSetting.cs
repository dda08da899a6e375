using System.Collections.Generic;
using System.Linq;
using TelleFen.ElementUtils.StorageClasses;

namespace TelleFen.Revit.SmartWalls.Classes.DTO
{
	/// <summary>
	/// The interlocking applied to one wall, at its two ends and along it, each naming the wall it
	/// connects to; saved on the wall.
	/// </summary>
	public class WallAppliedInterlockSetting
	{
		public AppliedInterlockSetting StartAppliedConfig { get; set; }
		public AppliedInterlockSetting EndAppliedConfig { get; set; }
		public List<AppliedInterlockSetting> MiddleAppliedConfigs { get; set; } = new List<AppliedInterlockSetting>();

		/// <summary>
		/// Points every config connected to previous at current instead; true when one changed.
		/// </summary>
		public bool FixIds(ElementDto previous, ElementDto current)
		{
			var changed = false;
			foreach (var config in new[] { StartAppliedConfig, EndAppliedConfig }.Concat(MiddleAppliedConfigs ?? new List<AppliedInterlockSetting>()))
			{
				if (config?.ConnectedTo?.UniqueId == previous.UniqueId)
				{
					config.ConnectedTo = current;
					changed = true;
				}
			}
			return changed;
		}
	}

	public class AppliedInterlockSetting
	{
		public ElementDto ConnectedTo { get; set; }
	}

	/// <summary>How the end of a wall interlocks with its neighbour.</summary>
	public class WallEndInterlockConfiguration
	{
	}
}
