// Stand-in for the Welririx application framework: its web controls, built on the System.Web
// controls so that markup and code-behind fields work, the grid state and page binding.
// Not the real framework.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web;

namespace Welririx.UI.Web.Controls
{
  /// <summary>A page of an applet; a user control opened on its own is loaded into one.</summary>
  public class Page : System.Web.UI.Page
  {
    public VisualApplet Applet { get; set; }
    public string ControlUrl { get; set; }

    public void AddCommand(Command command)
    {
      Applet.Commands.Add(command);
    }

    protected override void OnInit(EventArgs e)
    {
      if (ControlUrl != null)
      {
        HtmlForm form = new HtmlForm();
        Controls.Add(form);
        form.Controls.Add(LoadControl(ControlUrl));
      }
      base.OnInit(e);
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      Applet.BindControls(this);
    }
  }

  public class InfoViewerPage : Page { }

  public class NavigationBar : Panel { }

  public class GroupBox : Panel { }

  public class EditBox : TextBox
  {
    public string Bind { get; set; }
  }

  public class CheckBox : System.Web.UI.WebControls.CheckBox
  {
    public string Bind { get; set; }
  }

  public class Button : System.Web.UI.WebControls.Button { }

  public class Label : System.Web.UI.WebControls.Label { }

  public enum DataType { Int, Decimal }

  public class GridColumn : Control
  {
    public string Moniker { get; set; }
    public string Bind { get; set; }
    public string DisplayName { get; set; }
    public DataType DataType { get; set; }
    public bool HideAlways { get; set; }
    public Unit Width { get; set; }
  }

  public class GridColumnCollection : List<GridColumn>
  {
    public void InsertAt(int index, GridColumn column)
    {
      Insert(index, column);
    }
  }

  /// <summary>A grid showing the GridState kept under its ID, one row a record.</summary>
  [ParseChildren(false)]
  public class Grid : WebControl
  {
    private GridColumnCollection columns;

    public string Bind { get; set; }

    public GridColumnCollection Columns
    {
      get
      {
        if (columns == null)
        {
          columns = new GridColumnCollection();
          columns.AddRange(Controls.OfType<GridColumn>());
        }
        return columns;
      }
    }

    public GridState State { get; set; }

    protected override void Render(HtmlTextWriter writer)
    {
      writer.Write("<table id=\"" + ClientID + "\"><tr>");
      foreach (GridColumn column in Columns.Where(c => !c.HideAlways))
        writer.Write("<th>" + column.DisplayName + "</th>");
      writer.Write("</tr>");
      foreach (GridRow row in State == null ? new List<GridRow>() : State.Rows)
      {
        writer.Write(State.SelectedRows.Contains(row.Key) ? "<tr class=\"selected\">" : "<tr>");
        foreach (GridColumn column in Columns.Where(c => !c.HideAlways))
          writer.Write("<td>" + System.Web.HttpUtility.HtmlEncode(Binding.Text(Binding.Read(row.Item, column.Bind))) + "</td>");
        writer.Write("</tr>");
      }
      writer.Write("</table>");
    }
  }

  public class GridRow
  {
    public object Key { get; set; }
    public object Item { get; set; }
    public string Text { get; set; }
  }

  /// <summary>A grid's rows, its selection and the keys the user deleted.</summary>
  public class GridState
  {
    public List<GridRow> Rows { get; } = new List<GridRow>();
    public ArrayList SelectedRows { get; } = new ArrayList();
    public ArrayList DeletedKeys { get; } = new ArrayList();
    public object SelectedKey { get { return SelectedRows.Count > 0 ? SelectedRows[0] : null; } }

    /// <summary>The selected keys, in the order selected, with their records.</summary>
    public IDictionary GetSelectedList()
    {
      OrderedDictionary selected = new OrderedDictionary();
      foreach (object key in SelectedRows)
        selected[key] = Rows.Where(r => Equals(r.Key, key)).Select(r => r.Item).FirstOrDefault();
      return selected;
    }

    /// <summary>A state with one row for each component of the list.</summary>
    public static GridState Of(object components)
    {
      GridState state = new GridState();
      foreach (object item in (components as IEnumerable) ?? new object[0])
        state.Rows.Add(new GridRow { Key = item is IReadOnlyComponent ? ((IReadOnlyComponent)item).PrimaryKey : null, Item = item });
      return state;
    }
  }

  /// <summary>Holds a user control that it loads from RemoteSource.</summary>
  public class UserControlContainer : Panel
  {
    public string RemoteSource { get; set; }

    public Result PreLoad(VisualApplet applet)
    {
      Control control = Page.LoadControl(RemoteSource);
      Controls.Add(control);
      applet.BindControls(this);
      return Result.Success;
    }
  }

  /// <summary>Reads and writes bound values and control values.</summary>
  internal static class Binding
  {
    public static string BindOf(Control control)
    {
      return control is EditBox ? ((EditBox)control).Bind : control is CheckBox ? ((CheckBox)control).Bind
        : control is Grid ? ((Grid)control).Bind : null;
    }

    public static bool IsValueControl(Control control)
    {
      return control is EditBox || control is CheckBox || control is Label || control is Grid;
    }

    public static object ValueOf(Control control, object current)
    {
      if (control is CheckBox)
        return ((CheckBox)control).Checked;
      if (control is Grid)
        return ((Grid)control).State;
      string text = ((ITextControl)control).Text;
      return text == "" ? null : text;
    }

    public static void Show(Control control, object value)
    {
      if (control is CheckBox)
        ((CheckBox)control).Checked = value is bool && (bool)value;
      else if (control is Grid)
        ((Grid)control).State = value as GridState;
      else if (control is ITextControl)
        ((ITextControl)control).Text = Text(value);
    }

    /// <summary>A value as shown: a date as yyyy-MM-dd, an unset date as nothing.</summary>
    public static string Text(object value)
    {
      if (value is DateTime)
        return (DateTime)value == DateTime.MinValue ? "" : ((DateTime)value).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
      return Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    /// <summary>The value at a dotted property path; null where a step is missing.</summary>
    public static object Read(object target, string path)
    {
      foreach (string step in path.Split('.'))
      {
        System.Reflection.PropertyInfo property = target == null ? null : target.GetType().GetProperty(step);
        target = property == null ? null : property.GetValue(target, null);
      }
      return target;
    }

    public static void Write(object target, string path, object value)
    {
      int last = path.LastIndexOf('.');
      if (last >= 0)
        target = Read(target, path.Substring(0, last));
      System.Reflection.PropertyInfo property = target == null ? null : target.GetType().GetProperty(path.Substring(last + 1));
      if (property == null || !property.CanWrite)
        return;
      Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
      property.SetValue(target, value == null || value as string == "" ? (type.IsValueType ? Activator.CreateInstance(type) : null)
        : Convert.ChangeType(value, type, CultureInfo.InvariantCulture), null);
    }
  }
}
