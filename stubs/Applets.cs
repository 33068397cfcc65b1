// Stand-in for the Welririx application framework: the search, bulk-update, bulk-update result
// and link applet bases. Plain and in memory; not the real framework.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.BusinessDomain;
using Welririx.Core.Data;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;

namespace Welririx.Search
{
  /// <summary>Searches the records of its component list's component; the rows go to the results grid.</summary>
  public abstract class SearchApplet : VisualApplet
  {
    public virtual bool SearchPerformFromWindow { get; set; }

    /// <summary>The form's own grid, else "gdSearch".</summary>
    protected string ResultsGridId
    {
      get
      {
        Grid grid = View == null ? null : Descendants(View).OfType<Grid>().FirstOrDefault();
        return grid == null ? "gdSearch" : grid.ID;
      }
    }

    /// <summary>Opens the search form, then searches when performSearch.</summary>
    public virtual Result InitView(bool performSearch, string url)
    {
      Result result = OpenView(url, null);
      if (result.IsSuccess && performSearch)
        result += PerformSearch();
      return result;
    }

    private IComponent SearchComponent
    {
      get { return CompList.IDs.Select(id => CompList.GetByID(id)).OfType<IComponent>().First(); }
    }

    public virtual Result PerformSearch()
    {
      DBOperativeCollection parameters = new DBOperativeCollection();
      ((Component)SearchComponent).GetSearchParams(null, null, null, parameters, null, true, false);
      return PerformSearch(parameters, false);
    }

    /// <summary>Puts the records that match the parameters (all when null) into the results grid.</summary>
    public Result PerformSearch(DBOperativeCollection parameters, bool append)
    {
      List<Component> found = Component.LoadAll(SearchComponent.GetType())
        .Where(c => parameters == null || parameters.Matches(c)).ToList();
      return SetControlValue(ResultsGridId, GridState.Of(found));
    }

    /// <summary>Keeps records whose ExpireDate is unset or later than now.</summary>
    public Result AddExpireOperative(DBOperativeCollection parameters, string module, string component)
    {
      parameters.Add(o =>
      {
        object expires = o.GetType().GetProperty("ExpireDate").GetValue(o, null);
        return expires == null || (DateTime)expires == DateTime.MinValue || (DateTime)expires > DateTime.Now;
      });
      return Result.Success;
    }

    /// <summary>Removes the placeholder column at index.</summary>
    public virtual Result InsertColumns(Grid grid, int index, string mode)
    {
      grid.Columns.RemoveAt(index);
      return Result.Success;
    }
  }
}

namespace Welririx.UI.Web.Controls
{
  /// <summary>
  /// Applies one change to many records: the user picks the original in the popup grid, sets the
  /// bound fields, and the update copies them onto the others.
  /// </summary>
  public abstract class BulkUpdateApplet : VisualApplet
  {
    private const string PopupGridId = "grdAddressPopup";

    protected abstract string CompListID { get; }
    protected abstract Type ComponentType { get; }
    protected virtual int Height { get { return 400; } }
    protected virtual int Width { get { return 400; } }
    protected abstract string Title { get; }
    protected abstract string ViewPage { get; }
    protected virtual bool UseResultWindow { get { return false; } }
    protected virtual string ResultWindowAppletMoniker { get { return null; } }
    protected int NumberOfSelectedItems { get; private set; }

    protected virtual Result InitializeForm() { return Result.Success; }
    protected virtual Result AfterUpdate(int changed, IList<BulkUpdateError> errors) { return Result.Success; }

    public Result InitView(ICollection keys)
    {
      List<IComponent> components = new List<IComponent>();
      foreach (object key in keys)
      {
        IComponent component = (IComponent)NewComponent(ComponentType);
        component.PrimaryKey = key;
        if (!component.LoadByKey().IsNoDataFound)
          components.Add(component);
      }
      CompList.Add(CompListID, components);
      NumberOfSelectedItems = components.Count;
      Result result = OpenModalWindow(ViewPage, Width, Height, Title);
      result += InitializeForm();
      result += SetControlValue(PopupGridId, GridState.Of(components));
      return result;
    }

    /// <summary>The update rule: the row picked in the popup grid is the original, the rest are updated.</summary>
    public Result UpdateRule()
    {
      List<IComponent> components = (List<IComponent>)CompList.GetByID(CompListID);
      GridState grid = GetControlValue(PopupGridId) as GridState;
      IComponent original = components.FirstOrDefault(c => grid != null && Equals(c.PrimaryKey, grid.SelectedKey));
      if (original == null)
        return new Result(0, ResultSeverity.Error, "Pick the original record in the grid.");
      IList<BulkUpdateError> errors = new List<BulkUpdateError>();
      List<string> binds = new List<string>();
      foreach (KeyValuePair<string, object> bound in BoundValues)
      {
        try
        {
          Binding.Write(original, bound.Key, bound.Value);
          binds.Add(bound.Key);
        }
        catch (FormatException e)
        {
          errors.Add(new BulkUpdateError(new Result(0, ResultSeverity.Error, bound.Key + ": " + e.Message), null));
        }
      }
      int updated = 0;
      Result result = Update(original, components.Where(c => c != original).ToList(), binds, errors, ref updated);
      result += AfterUpdate(updated, errors);
      if (UseResultWindow && errors.Count > 0)
        result += CallChildApplet(ResultWindowAppletMoniker, null, errors);
      return result;
    }

    /// <summary>Copies the applicable bound values from the original onto each listed component and updates it.</summary>
    public virtual Result Update(IComponent original, IList<IComponent> list, IList<string> applicableBinds, IList<BulkUpdateError> errors, ref int itemsUpdated)
    {
      if (applicableBinds.Count == 0)
        return Result.Success;
      foreach (IComponent component in list)
      {
        foreach (string bind in applicableBinds)
          Binding.Write(component, bind, Binding.Read(original, bind));
        Result result = component.Update();
        if (result.IsSuccess && !result.IsNoDataFound)
          itemsUpdated++;
        else
          errors.Add(new BulkUpdateError(result.HasFailed ? result : new Result(0, ResultSeverity.Error, "The record no longer exists."), component));
      }
      return Result.Success;
    }
  }

  /// <summary>Lists the errors of a bulk update: those of a record in one grid, the general ones in another.</summary>
  public abstract class BulkUpdateResultApplet : VisualApplet
  {
    protected abstract string ErrorGridId { get; }
    protected virtual int Height { get { return 400; } }
    protected virtual int Width { get { return 400; } }
    protected abstract string Title { get; }
    protected abstract string ViewPage { get; }
    protected virtual bool SplitGeneralErrors { get { return false; } }
    protected virtual string GeneralErrorGridID { get { return null; } }

    public Result InitView(IList<BulkUpdateError> errors)
    {
      Result result = OpenModalWindow(ViewPage, Width, Height, Title);
      GridState specific = new GridState(), general = new GridState();
      foreach (BulkUpdateError error in errors)
      {
        GridRow row = new GridRow { Key = error.Component is IReadOnlyComponent ? ((IReadOnlyComponent)error.Component).PrimaryKey : null, Item = error };
        (error.Component != null || !SplitGeneralErrors ? specific : general).Rows.Add(row);
      }
      result += SetControlValue(ErrorGridId, specific);
      if (SplitGeneralErrors)
        result += SetControlValue(GeneralErrorGridID, general);
      return result;
    }
  }

  public interface ILinkComparer : IEqualityComparer<IComponent>, IComparer<IComponent> { }

  /// <summary>One side of a link screen.</summary>
  public class LinkInfo
  {
    public string Title { get; set; }
    public string GridTextBind { get; set; }
    public string LinkBind { get; set; }
    public string PopupAppletMoniker { get; set; }
    public object[] PopupArguments { get; set; }
    public string GridHeader { get; set; }
    public ILinkComparer Comparer { get; set; }
  }

  /// <summary>
  /// Links left items to right items: each side is a list filled through its popup, and the links
  /// are components of LinkComponentTypeCollection whose LinkBind properties hold the two sides.
  /// </summary>
  public abstract class LinkApplet : VisualApplet
  {
    private readonly List<IComponent> left = new List<IComponent>();
    private readonly List<IComponent> right = new List<IComponent>();
    private ComponentCollection links;

    protected abstract string HeaderTitle { get; }
    protected abstract LinkInfo LeftSide { get; }
    protected abstract LinkInfo RightSide { get; }
    protected abstract Type LinkComponentTypeCollection { get; }
    protected abstract string Title { get; }
    protected abstract int DeleteLinkAccess { get; }
    protected abstract int AddLinkAccess { get; }
    protected abstract string ResultTitle { get; }
    protected abstract string ViewPage { get; }

    protected virtual object GetRightSidePrimaryKey(params object[] target)
    {
      return target[0];
    }

    public Result InitView(ICollection leftKeys, ICollection rightKeys)
    {
      links = (ComponentCollection)NewComponent(LinkComponentTypeCollection);
      foreach (object key in leftKeys)
        AddItem(left, LeftSide, key);
      foreach (object key in ((IEnumerable)rightKeys ?? new object[0]).Cast<object>().Concat(ExistingLinks.Select(l => KeyOf(l, RightSide))))
        AddItem(right, RightSide, key);
      Result result = OpenModalWindow(ViewPage, 800, 600, Title);
      result += SetControlValue("lblCreateLink", HeaderTitle);
      return result + ShowLists();
    }

    public Result AddLeftItem()
    {
      return CallChildApplet(LeftSide.PopupAppletMoniker, new EventDelegate(AddItemToLeftGrid), LeftSide.PopupArguments);
    }

    public Result AddRightItem()
    {
      return CallChildApplet(RightSide.PopupAppletMoniker, new EventDelegate(AddItemToRightGrid), RightSide.PopupArguments);
    }

    public virtual Result AddItemToLeftGrid(params object[] target)
    {
      AddItem(left, LeftSide, target[0]);
      return ShowLists();
    }

    public virtual Result AddItemToRightGrid(params object[] target)
    {
      AddItem(right, RightSide, GetRightSidePrimaryKey(target));
      return ShowLists();
    }

    /// <summary>Loads the side's component by key and adds it unless the side holds it already.</summary>
    private void AddItem(List<IComponent> items, LinkInfo side, object key)
    {
      if (key == null)
        return;
      IComponent item = (IComponent)NewComponent(links.NewItem().GetType().GetProperty(side.LinkBind).PropertyType);
      item.PrimaryKey = key;
      if (item.LoadByKey().IsNoDataFound || items.Contains(item, side.Comparer))
        return;
      items.Add(item);
      items.Sort(side.Comparer);
    }

    private IEnumerable<IComponent> ExistingLinks
    {
      get
      {
        links.LoadAll();
        return links.Cast<IComponent>().Where(l => left.Any(i => Equals(i.PrimaryKey, KeyOf(l, LeftSide))));
      }
    }

    private static object KeyOf(IComponent link, LinkInfo side)
    {
      IComponent item = link.GetProperty<IComponent>(side.LinkBind);
      return item == null ? null : item.PrimaryKey;
    }

    private Result ShowLists()
    {
      Result result = SetControlValue("leftGrid", Rows(left, LeftSide.GridTextBind, "leftGrid"));
      result += SetControlValue("rightGrid", Rows(right, RightSide.GridTextBind, "rightGrid"));
      return result + SetControlValue("linkGrid", GridState.Of(ExistingLinks.ToList()));
    }

    private GridState Rows(List<IComponent> items, string textBind, string gridId)
    {
      GridState state = GridState.Of(items);
      foreach (GridRow row in state.Rows)
        row.Text = Convert.ToString(Binding.Read(row.Item, textBind));
      GridState old = GetControlValue(gridId) as GridState;
      if (old != null)
        state.SelectedRows.AddRange(old.SelectedRows);
      return state;
    }

    private ArrayList Selected(string gridId)
    {
      GridState state = GetControlValue(gridId) as GridState;
      return state == null ? new ArrayList() : state.SelectedRows;
    }

    /// <summary>Links each selected left item to each selected right item, in one transaction.</summary>
    public Result CreateLinks()
    {
      if (!CurrentUser.Rights.Contains(AddLinkAccess))
        return new Result(AddLinkAccess, ResultSeverity.Error, ResultTitle + ": access denied");
      List<IComponent> existing = ExistingLinks.ToList();
      Result result = CurrentUser.BeginTransaction("CreateLinks");
      foreach (IComponent leftItem in left.Where(i => Selected("leftGrid").Contains(i.PrimaryKey)))
        foreach (IComponent rightItem in right.Where(i => Selected("rightGrid").Contains(i.PrimaryKey)))
        {
          if (existing.Any(l => Equals(KeyOf(l, LeftSide), leftItem.PrimaryKey) && Equals(KeyOf(l, RightSide), rightItem.PrimaryKey)))
            continue;
          Component link = links.NewItem();
          link.GetType().GetProperty(LeftSide.LinkBind).SetValue(link, leftItem, null);
          link.GetType().GetProperty(RightSide.LinkBind).SetValue(link, rightItem, null);
          result += link.Add();
        }
      result += result.IsSuccess ? CurrentUser.CommitTransaction("CreateLinks") : CurrentUser.RollBackTransaction("CreateLinks");
      return result + ShowLists();
    }

    /// <summary>Deletes the links selected in the link grid, in one transaction.</summary>
    public Result DeleteLinks()
    {
      if (!CurrentUser.Rights.Contains(DeleteLinkAccess))
        return new Result(DeleteLinkAccess, ResultSeverity.Error, ResultTitle + ": access denied");
      Result result = CurrentUser.BeginTransaction("DeleteLinks");
      foreach (IComponent link in ExistingLinks.Where(l => Selected("linkGrid").Contains(l.PrimaryKey)).ToList())
        result += link.Delete();
      result += result.IsSuccess ? CurrentUser.CommitTransaction("DeleteLinks") : CurrentUser.RollBackTransaction("DeleteLinks");
      return result + ShowLists();
    }
  }
}
