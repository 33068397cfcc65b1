/*
 * Declares an empty class whose only member is a parameterless constructor that does nothing.
 */
using Welririx.Core;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.Property
{
	/// <summary>
	/// AddrAUStreetViewerApplet.
	/// </summary>	
	public class AddrAUStreetViewerApplet
	{
        public AddrAUStreetViewerApplet()
        {
        }
    }
}
