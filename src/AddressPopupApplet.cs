using Welririx.Core;
using Welririx.UI.Web.Controls;
using Welririx.Utility;

namespace Welririx.Property
{
  /// <summary>
  /// Address search opened from another screen; its pick hands back the key of the picked row, or
  /// -1 when no row is picked.
  /// </summary>
  public class AddressPopupApplet : AddressLookupApplet
  {
    /// <summary>
    /// The caller's argument is not used.
    /// </summary>
    public Result InitView(string unused)
    {
      return InitView();
    }

    public Result Rule_Pick()
    {
      GridState gState = ControlValues[GetDecoratedName("gdSearch")] as GridState;
      if (gState == null || gState.SelectedKey == null)
        return CloseModalView(-1);
      return CloseModalView(Converter.CastToInt(gState.SelectedKey));
    }
  }
}
