/*
 * Declares a public class with only an empty public constructor.
 */
namespace TelleFen.SmartBrowser.Mui;

public class SmartBrowserMuiHack
{
  public SmartBrowserMuiHack()
  {
  }
}
