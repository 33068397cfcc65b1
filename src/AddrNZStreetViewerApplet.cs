/*
 * Declares an empty class with only a parameterless constructor; it holds no state and does no
 * work.
 */
using Welririx.Core;
using Welririx.Property;
using Welririx.Core.Business;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.Core.Data;
using Welririx.Utility;

namespace Welririx.Property
{
  /// <summary>
  /// Summary description for AddrNZStreetViewerApplet.
  /// </summary>
  public class AddrNZStreetViewerApplet
  {
    public AddrNZStreetViewerApplet()
    {
    }
  }
}
