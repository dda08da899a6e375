using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Autodesk.Revit.DB;

namespace TelleFen.Revit.SmartWalls.Classes.Settings.Services
{
	/// <summary>
	/// The gap kept at split walls, per wall type name, read from SplitWallsConfig.txt beside the
	/// add-in, or from the file that TELLEFEN_SPLIT_WALLS_CONFIG names.
	/// </summary>
	public class SplitWallsConfig
	{
		private readonly Dictionary<string, double> _gaps = new Dictionary<string, double>();

		public static SplitWallsConfig GetConfig()
		{
			var config = new SplitWallsConfig();
			var path = Environment.GetEnvironmentVariable("TELLEFEN_SPLIT_WALLS_CONFIG") ??
				Path.Combine(Path.GetDirectoryName(typeof(SplitWallsConfig).Assembly.Location), "SplitWallsConfig.txt");
			if (!File.Exists(path)) return config;
			foreach (var line in File.ReadAllLines(path))
			{
				var separator = line.LastIndexOf('=');
				if (!line.StartsWith("#") && separator > 0)
					config._gaps[line.Substring(0, separator).Trim()] = double.Parse(line.Substring(separator + 1), CultureInfo.InvariantCulture);
			}
			return config;
		}

		/// <summary>Zero when no gap is set for the wall's type.</summary>
		public double GetWallTypeGap(Wall wall) => _gaps.TryGetValue(wall.WallType.Name, out var gap) ? gap : 0;
	}
}
