// Stand-in for the Welririx.Resources module (contacts and the contractor lookup), which this
// module calls but does not hold. Plain and in memory; not the real module.
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Search;
using Welririx.UI.Web.Controls;

namespace Welririx.Resources
{
  public interface IContactIdentity : IComponent
  {
    int IdentityKey { get; set; }
    string ContractorId { get; set; }
  }

  /// <summary>A contact; contractors are known by their ContractorId.</summary>
  public class ContactIdentity : Component, IContactIdentity
  {
    public int IdentityKey { get; set; }
    public string ContractorId { get; set; }
    public string Name { get; set; }

    protected override string KeyProperty { get { return "IdentityKey"; } }
    protected override string[] IdentityProperties { get { return new[] { "ContractorId" }; } }
  }

  /// <summary>A search over contacts; its pick returns the picked key, or -1 when none is picked.</summary>
  public class ContractorLookupApplet : SearchApplet
  {
    protected override Result SetDefaultValues()
    {
      CompList.Add("Welririx.Resources.ContactIdentity", "Contact");
      return Result.Success;
    }

    public Result InitView(string currentValue)
    {
      ((IContactIdentity)CompList.GetByID("Contact")).ContractorId = currentValue;
      return InitView(true, null);
    }

    public Result Pick()
    {
      GridState grid = GetControlValue(ResultsGridId) as GridState;
      return CloseModalView(grid == null || grid.SelectedKey == null ? -1 : grid.SelectedKey);
    }
  }
}
