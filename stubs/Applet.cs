// Stand-in for the Welririx application framework: the applet base with its services (component
// list, control values, pages, windows, message boxes, child applets, state, strings, the user),
// commands and events. Plain and in memory; not the real framework.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.ExceptionServices;
using System.Web;
using System.Web.Compilation;
using System.Web.Hosting;
using System.Web.UI;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;

namespace Welririx.UI.Web.Events
{
  public delegate Result EventDelegate(params object[] args);
}

namespace Welririx.UI.Web
{
  public abstract class Command
  {
    public override string ToString()
    {
      return GetType().Name + string.Concat(GetType().GetProperties().Select(p => " " + p.GetValue(this, null)));
    }
  }

  public class CmdUpdateRecordSuccess : Command { }

  public class CmdEditMode : Command
  {
    public CmdEditMode(string process) { Process = process; }
    public string Process { get; private set; }
  }

  public class CmdSetCurrentTab : Command
  {
    public CmdSetCurrentTab(string tabPaneId, string tabName)
    {
      TabPaneId = tabPaneId;
      TabName = tabName;
    }

    public string TabPaneId { get; private set; }
    public string TabName { get; private set; }
  }

  public class CmdShowMessageBox : Command
  {
    public enum MessageBoxButton { YesNo }
    public enum MessageBoxType { OK, OkOnly, OKExclamation }

    public CmdShowMessageBox(string message, object kind)
    {
      Message = message;
      Kind = kind;
    }

    public string Message { get; private set; }
    public object Kind { get; private set; }
  }

  /// <summary>The business objects a page binds to; bare binds go to the first item's component.</summary>
  public class BusObjPageCollection : ArrayList { }

  public class BusObjPageItem
  {
    public BusObjPageItem(string page, string nameSpace, string compListId)
    {
      Page = page;
      NameSpace = nameSpace;
      CompListId = compListId;
    }

    public string Page { get; private set; }
    public string NameSpace { get; private set; }
    public string CompListId { get; private set; }
  }

  /// <summary>The applet's components by ID.</summary>
  public class ComponentList
  {
    private readonly Dictionary<string, object> items = new Dictionary<string, object>();

    public void Clear()
    {
      items.Clear();
    }

    public void Add(string moniker, string id)
    {
      items[id] = Monikers.Create(moniker);
    }

    public void Add(string id, object component)
    {
      items[id] = component;
    }

    public object GetByID(string id)
    {
      object item;
      items.TryGetValue(id, out item);
      return item;
    }

    public IEnumerable<string> IDs { get { return items.Keys; } }
  }

  /// <summary>Control ID to value.</summary>
  public class ControlValueCollection : IEnumerable<KeyValuePair<string, object>>
  {
    private readonly Dictionary<string, object> values = new Dictionary<string, object>();

    public object this[string id]
    {
      get { object value; values.TryGetValue(id, out value); return value; }
      set { values[id] = value; }
    }

    public bool Contains(string id)
    {
      return values.ContainsKey(id);
    }

    public IEnumerator<KeyValuePair<string, object>> GetEnumerator()
    {
      return values.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return values.GetEnumerator();
    }
  }

  public class ViewContext
  {
    /// <summary>The control that raised the rule.</summary>
    public string SourceID { get; set; }
  }

  /// <summary>The signed-in user: named transactions and the access rights the host grants.</summary>
  public class UserSession
  {
    private static readonly UserSession current = new UserSession();

    public static UserSession Current { get { return current; } }

    public HashSet<int> Rights { get; } = new HashSet<int>();

    public Result BeginTransaction(string name) { return Core.Business.Component.BeginStoreTransaction(); }
    public Result CommitTransaction(string name) { return Core.Business.Component.CommitStoreTransaction(); }
    public Result RollBackTransaction(string name) { return Core.Business.Component.RollBackStoreTransaction(); }
  }

  /// <summary>
  /// Base of every applet. The host creates an applet by moniker, calls SetDefaultValues and the
  /// InitView that takes its arguments, calls its rules by name and answers its message boxes.
  /// </summary>
  public abstract class VisualApplet
  {
    private readonly Dictionary<string, object> state = new Dictionary<string, object>();
    private readonly Controls.Page defaultPage = new Controls.Page();
    private EventDelegate closeCallback;
    private EventDelegate pendingAnswer;
    private HttpContext httpContext;

    protected VisualApplet()
    {
      defaultPage.Applet = this;
    }

    /// <summary>The applet the user works in: the newest open child.</summary>
    public static VisualApplet Current { get; private set; }

    public ComponentList CompList { get; } = new ComponentList();
    public ControlValueCollection ControlValues { get; } = new ControlValueCollection();
    public List<Command> Commands { get; } = new List<Command>();
    public HashSet<string> DisabledControls { get; } = new HashSet<string>();
    /// <summary>Binds the user set, with their values.</summary>
    public Dictionary<string, object> BoundValues { get; } = new Dictionary<string, object>();
    public ViewContext VContext { get; } = new ViewContext();
    public VisualApplet Parent { get; private set; }
    public string ViewUrl { get; private set; }
    public string WindowTitle { get; private set; }
    public System.Web.UI.Page View { get; private set; }
    public bool IsClosed { get; private set; }
    public bool IsClean { get; set; }

    protected string PagePath { get { return "~/Property"; } }
    protected virtual string PageUrl { get { return null; } }
    protected UserSession CurrentUser { get { return UserSession.Current; } }
    protected VisualApplet Context { get { return this; } }
    protected Controls.Page Page { get { return View as Controls.Page ?? defaultPage; } }

    protected virtual Result SetDefaultValues() { return Result.Success; }
    protected virtual Result InitialLoad() { return Result.Success; }
    public virtual Result InitView() { return Result.Success; }
    protected virtual void CleanUpStateSettings() { }

    public virtual Result GetMainBusObjPageCollection(out BusObjPageCollection BusObjColl)
    {
      BusObjColl = new BusObjPageCollection();
      return Result.Success;
    }

    #region Host

    /// <summary>Creates the applet by moniker and starts it as the current applet.</summary>
    public static Result Open(string moniker, params object[] args)
    {
      return Start(moniker, null, null, args);
    }

    private static Result Start(string moniker, VisualApplet parent, EventDelegate closeCallback, object[] args)
    {
      VisualApplet applet = (VisualApplet)Monikers.Create(moniker);
      applet.Parent = parent;
      applet.closeCallback = closeCallback;
      Current = applet;
      return applet.Start(args);
    }

    private Result Start(object[] args)
    {
      Result result = SetDefaultValues();
      if (!result.IsSuccess)
        return result;
      MethodInfo initView = GetType().GetMethods().FirstOrDefault(m => m.Name == "InitView" && Takes(m, args));
      return initView == null ? InitView() : Invoke(initView, args);
    }

    private Result Invoke(MethodInfo method, object[] args)
    {
      try
      {
        return (Result)method.Invoke(this, args);
      }
      catch (TargetInvocationException e)
      {
        ExceptionDispatchInfo.Capture(e.InnerException).Throw();
        throw;
      }
    }

    private static bool Takes(MethodInfo method, object[] args)
    {
      ParameterInfo[] parameters = method.GetParameters();
      return parameters.Length == args.Length && parameters.Select((p, i) => args[i] == null
        ? !p.ParameterType.IsValueType : p.ParameterType.IsInstanceOfType(args[i])).All(ok => ok);
    }

    /// <summary>Calls a public rule by name; a rule taking params object[] gets the arguments as they are.</summary>
    public Result Rule(string name, params object[] args)
    {
      Func<MethodInfo, bool> takesArray = m => m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == typeof(object[]);
      MethodInfo rule = GetType().GetMethods().FirstOrDefault(m => m.Name == name && m.ReturnType == typeof(Result)
        && (Takes(m, args) || takesArray(m)));
      if (rule == null)
        throw new MissingMethodException(GetType().Name, name);
      return Invoke(rule, takesArray(rule) ? new object[] { args } : args);
    }

    /// <summary>The user's answer to the open message box.</summary>
    public Result Answer(string answer)
    {
      EventDelegate callback = pendingAnswer;
      pendingAnswer = null;
      return callback == null ? Result.Success : callback(answer);
    }

    public Result Close(params object[] values)
    {
      return CloseModalView(values);
    }

    public Result Set(string id, object value)
    {
      return SetControlValue(id, value);
    }

    public void Select(string gridId, params object[] keys)
    {
      GridState grid = GridOf(gridId);
      grid.SelectedRows.Clear();
      grid.SelectedRows.AddRange(keys);
    }

    public void MarkDeleted(string gridId, object key)
    {
      GridOf(gridId).DeletedKeys.Add(key);
      VContext.SourceID = gridId;
    }

    private GridState GridOf(string gridId)
    {
      GridState grid = ControlValues[gridId] as GridState;
      if (grid == null)
        ControlValues[gridId] = grid = new GridState();
      return grid;
    }

    /// <summary>The open page as rendered now.</summary>
    public string Html()
    {
      if (View == null)
        return null;
      HttpContext.Current = httpContext;
      StringWriter writer = new StringWriter();
      View.RenderControl(new HtmlTextWriter(writer));
      return writer.ToString();
    }

    #endregion

    #region Components and strings

    protected object NewComponent(string moniker)
    {
      return Monikers.Create(moniker);
    }

    protected object NewComponent(Type type)
    {
      return Monikers.Create(type);
    }

    protected T NewComponent<T>()
    {
      return (T)Monikers.Create(typeof(T));
    }

    /// <summary>A string of the applet's own table (its .resx), formatted with args.</summary>
    protected string LoadLocalString(string key, params string[] args)
    {
      for (Type type = GetType(); type != typeof(VisualApplet); type = type.BaseType)
      {
        if (type.Assembly.GetManifestResourceInfo(type.FullName + ".resources") == null)
          continue;
        string text = new ResourceManager(type).GetString(key, CultureInfo.InvariantCulture);
        if (text != null)
          return string.Format(text, args);
      }
      return key;
    }

    protected Result LoadLocalString(ref string text, string key)
    {
      text = LoadLocalString(key);
      return Result.Success;
    }

    protected void SaveStateValue(string name, object value) { state[name] = value; }
    protected void ClearStateValue(string name) { state.Remove(name); }

    protected T GetStateValue<T>(string name)
    {
      object value;
      return state.TryGetValue(name, out value) ? (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture) : default(T);
    }

    #endregion

    #region Controls

    protected string GetDecoratedName(string id) { return id; }

    protected object GetControlValue(string id) { return ControlValues[id]; }

    /// <summary>The value of the first control whose ID contains the text; null when none.</summary>
    protected dynamic GetControlValContaining(string partialId)
    {
      string id = IdContaining(partialId);
      return id == null ? null : ControlValues[id];
    }

    protected Result SetControlValueContaining(string partialId, object value)
    {
      string id = IdContaining(partialId);
      return id == null ? Result.Success : SetControlValue(id, value);
    }

    private string IdContaining(string partialId)
    {
      return ControlValues.Select(v => v.Key).FirstOrDefault(k => k.Contains(partialId));
    }

    /// <summary>Writes a control's value, the control itself and the property it is bound to.</summary>
    protected Result SetControlValue(string id, object value)
    {
      Control control = FindControl(id);
      if (control is Controls.CheckBox || (control == null && value is string && ((string)value == "true" || (string)value == "false")))
        value = Convert.ToBoolean(value);
      else if (control is EditBox || control is Controls.Label)
        value = value == null || value.ToString() == "" ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
      ControlValues[id] = value;
      string bind = control == null ? null : Binding.BindOf(control);
      if (bind != null)
      {
        BoundValues[bind] = value;
        Binding.Write(BindTarget(ref bind), bind, value);
      }
      if (control != null)
        Binding.Show(control, value);
      return Result.Success;
    }

    protected Result EnableControl(string id, bool enabled)
    {
      if (enabled)
        DisabledControls.Remove(id);
      else
        DisabledControls.Add(id);
      System.Web.UI.WebControls.WebControl control = FindControl(id) as System.Web.UI.WebControls.WebControl;
      if (control != null)
        control.Enabled = enabled;
      return Result.Success;
    }

    /// <summary>A control of the open page by ID, searched through the whole tree; null without a page.</summary>
    protected Control FindControl(string id)
    {
      return View == null ? null : Descendants(View).FirstOrDefault(c => c.ID == id);
    }

    /// <summary>Every control under parent, depth first.</summary>
    internal static IEnumerable<Control> Descendants(Control parent)
    {
      foreach (Control child in parent.Controls)
      {
        yield return child;
        foreach (Control descendant in Descendants(child))
          yield return descendant;
      }
    }

    /// <summary>The component a bind points at: "CompListID.Property", or a bare property of the main business object.</summary>
    internal object BindTarget(ref string bind)
    {
      string first = bind.Split('.')[0];
      if (bind.Contains(".") && CompList.IDs.Contains(first))
      {
        bind = bind.Substring(first.Length + 1);
        return CompList.GetByID(first);
      }
      BusObjPageCollection pageObjects;
      GetMainBusObjPageCollection(out pageObjects);
      BusObjPageItem main = pageObjects.OfType<BusObjPageItem>().FirstOrDefault();
      return main == null ? (CompList.IDs.Contains(first) ? CompList.GetByID(first) : null) : CompList.GetByID(main.CompListId);
    }

    /// <summary>Loads bound values into the controls under root and every control's value into ControlValues.</summary>
    internal void BindControls(Control root)
    {
      foreach (Control control in root.Controls)
      {
        string bind = Binding.BindOf(control);
        if (control.ID != null && bind != null)
        {
          string path = bind;
          object target = BindTarget(ref path);
          object value = control is Grid ? ControlValues[control.ID] ?? GridState.Of(target is ComponentCollection && path == bind ? target : null)
                                         : Binding.Read(target, path);
          Binding.Show(control, value);
        }
        else if (control.ID != null && ControlValues.Contains(control.ID))
          Binding.Show(control, ControlValues[control.ID]);
        if (control.ID != null && Binding.IsValueControl(control))
          ControlValues[control.ID] = Binding.ValueOf(control, ControlValues[control.ID]);
        BindControls(control);
      }
    }

    #endregion

    #region Windows

    /// <summary>
    /// Opens a page or control. Hosted in ASP.NET, it is built from its markup, bound and becomes
    /// the applet's page. Then InitialLoad runs.
    /// </summary>
    protected Result OpenView(string url, string title)
    {
      ViewUrl = url;
      WindowTitle = title;
      if (url != null && HttpRuntime.AppDomainAppId != null)
      {
        StringWriter output = new StringWriter();
        httpContext = new HttpContext(new SimpleWorkerRequest(url.Substring(2), "", output));
        HttpContext.Current = httpContext;
        Controls.Page page = url.EndsWith(".aspx")
          ? (Controls.Page)BuildManager.CreateInstanceFromVirtualPath(url, typeof(Controls.Page))
          : new Controls.Page { ControlUrl = url };
        page.Applet = this;
        View = page;
        ((IHttpHandler)page).ProcessRequest(httpContext);
      }
      return InitialLoad();
    }

    protected Result OpenWindow(string url, int width, int height)
    {
      return OpenView(url, null);
    }

    protected Result OpenModalWindow(string url, int width, int height, string title)
    {
      return OpenView(url, title);
    }

    protected Result OpenModalPopupWindow(string url, int width, int height, string title)
    {
      return OpenView(url, title);
    }

    /// <summary>Closes the applet; a child hands the values it returns to its parent's callback.</summary>
    protected Result CloseModalView(params object[] returnValues)
    {
      IsClosed = true;
      if (Current == this)
        Current = Parent;
      return Parent != null && closeCallback != null ? closeCallback(returnValues) : Result.Success;
    }

    protected Result DefaultCloseRule()
    {
      CleanUpStateSettings();
      return CloseModalView();
    }

    protected Result OpenMessageBox(string message, CmdShowMessageBox.MessageBoxType type)
    {
      Commands.Add(new CmdShowMessageBox(message, type));
      return Result.Success;
    }

    /// <summary>A message box whose answer ("Yes" or "No") the host hands to the callback.</summary>
    protected Result OpenMessageBox(string message, EventDelegate callback, CmdShowMessageBox.MessageBoxButton buttons)
    {
      Commands.Add(new CmdShowMessageBox(message, buttons));
      pendingAnswer = callback;
      return Result.Success;
    }

    protected Result OpenErrorBox(Exception e)
    {
      Commands.Add(new CmdShowMessageBox(e.Message, CmdShowMessageBox.MessageBoxType.OKExclamation));
      return Result.Success;
    }

    /// <summary>Starts a child applet by moniker; it becomes current until it closes.</summary>
    protected Result CallChildApplet(string moniker, EventDelegate callback, params object[] args)
    {
      return Start(moniker, this, callback, args);
    }

    #endregion
  }

  /// <summary>An applet opened from another, usually in a popup.</summary>
  public abstract class ChildVisualApplet : VisualApplet { }

  /// <summary>Shows one record, opened in view or edit mode.</summary>
  public abstract class InfoViewerApplet : VisualApplet
  {
    public bool EditMode { get; private set; }

    public virtual Result InitView(object key)
    {
      return Result.Success;
    }

    protected Result InitInfoViewer(object key, string compListId)
    {
      return CompList.GetByID(compListId) == null ? Result.NoDataFound : Result.Success;
    }

    protected Result InfoEditButtonClicked(string process)
    {
      EditMode = true;
      Commands.Add(new CmdEditMode(process));
      return Result.Success;
    }
  }
}
