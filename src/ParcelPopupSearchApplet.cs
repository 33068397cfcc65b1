using Welririx.Core;
using Welririx.Search;
using Welririx.UI.Web.Controls;

namespace Welririx.Property
{
  /// <summary>
  /// Search over one component by one bind, opened from another screen; its pick hands back the
  /// state of its grid.
  /// </summary>
  public class ParcelPopupSearchApplet : SearchApplet
  {
    /// <summary>
    /// Searches the component of moniker by bind ("CompListID.Property"), e.g.
    /// "Welririx.Property.Parcel" by "Parcel.ParcelID".
    /// </summary>
    public Result InitView(bool performSearch, bool multiSelect, string moniker, string bind)
    {
      CompList.Clear();
      CompList.Add(moniker, bind.Split('.')[0]);
      Result result = base.InitView(performSearch, PagePath + "/ParcelPopupSearch.ascx");
      EditBox searchBox = FindControl("ebParcelID") as EditBox;
      if (searchBox != null)
        searchBox.Bind = bind;
      return result;
    }

    public Result Rule_Pick()
    {
      return CloseModalView(GetControlValue(ResultsGridId));
    }
  }
}
