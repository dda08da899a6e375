using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Ac.AppApi.v3_0_2.Models;

namespace TelleFen.Revit.SmartWalls.Menu
{
	/// <summary>
	/// The package this add-in belongs to, read from SmartWalls.package.xml beside the add-in, or from
	/// the file that TELLEFEN_SMARTWALLS_PACKAGE names; null when there is none. The file is read again
	/// only when it is another file or has been written since.
	/// </summary>
	internal static class CurrentPackage
	{
		private static (string Path, DateTime Written, Package Package) _read;

		public static Package Package
		{
			get
			{
				var path = Environment.GetEnvironmentVariable("TELLEFEN_SMARTWALLS_PACKAGE") ??
					Path.Combine(Path.GetDirectoryName(typeof(CurrentPackage).Assembly.Location), "SmartWalls.package.xml");
				if (!File.Exists(path)) return null;
				var written = File.GetLastWriteTimeUtc(path);
				if (_read.Path != path || _read.Written != written)
					_read = (path, written, Read(path));
				return _read.Package;
			}
		}

		private static Package Read(string path)
		{
			var package = XElement.Load(path);
			return new Package
			{
				Definition = new PackageDefinition { Id = (string)package.Attribute("Id"), VersionMajor = (int)package.Attribute("VersionMajor") },
				VersionMinor = (int)package.Attribute("VersionMinor"),
				VersionBuild = (int)package.Attribute("VersionBuild"),
				DisplayName = (string)package.Attribute("DisplayName"),
				Parameters = ParametersOf(package),
				Components = package.Elements("Component").Select(x => new Component
				{
					Definition = new ComponentDefinition { Id = (string)x.Attribute("Id") },
					DisplayName = (string)x.Attribute("DisplayName"),
					Parameters = ParametersOf(x)
				}).ToList()
			};
		}

		private static Parameters ParametersOf(XElement element) =>
			new Parameters(element.Elements("Parameter").ToDictionary(x => (string)x.Attribute("Name"), x => (string)x.Attribute("Value")));
	}
}
