/*
 * Static wrappers that forward text lookups and control-text setting to Ac.Mui Localization,
 * passing an assembly with each string lookup.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using Ac.Mui;

namespace TelleFen.SmartBrowser.Mui;

public static class SmartBrowserMui
{
  #region STRING BY M.L. CODE

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static string GetString(string mlCode, string defaultValue = "")
  {
    // Uses this library's own assembly, unlike the format overload, which uses the caller's.
    return Localization.GetString(
      assembly: Assembly.GetExecutingAssembly(),
      mlCode: mlCode, defaultValue: defaultValue);
  }

  #endregion
  #region STRING BY FORMAT

  /// <summary>
  /// NoInlining keeps this frame on the stack, so GetCallingAssembly reports whoever called this
  /// method.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static string GetString(
    string name,
    object[] arguments)
  {
    return Localization.GetString(
      assembly: Assembly.GetCallingAssembly(),
      name: name, arguments: arguments);
  }

  #endregion
  #region OTHER STATIC METHODS

  public static void SetControlsText(System.Windows.Forms.Control container)
  {
    Localization.SetControlsText(container: container);
  }

  #endregion
}
