// The start: an example host for the Welririx.Property module. It does the host's part and no more:
// an in-process ASP.NET application on its web root (the folder above bin/), in which it runs
// commands, one a line, from a script file or standard input, printing what each did.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Web.Hosting;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.ServerApplication;
using Welririx.Search;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.Property.Example
{
  public static class Program
  {
    public static int Main(string[] args)
    {
      // Two GetDirectoryName steps climb from the assembly file past its own folder, e.g.
      // site\bin\Example.exe gives site; CreateApplicationHost loads Host's assembly from that
      // root's bin folder, so the two must match.
      string root = Path.GetDirectoryName(Path.GetDirectoryName(Path.GetFullPath(typeof(Program).Assembly.Location)));
      // The result is a proxy into the new application domain; every Execute call crosses into it,
      // so all applet state stays there between lines.
      Host host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", root);
      TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
      string line;
      // Execute ends each of its lines with a newline and returns "" for blank or comment lines,
      // so Write keeps the output free of gaps.
      while ((line = input.ReadLine()) != null)
        Console.Write(host.Execute(line));
      // Failures show only in the printed output; the exit code is 0 whatever the commands did.
      return 0;
    }
  }

  /// <summary>Runs inside the ASP.NET application.</summary>
  public class Host : MarshalByRefObject
  {
    /// <summary>
    /// Returning null gives the remoting lease no expiry, so the proxy held by Main stays usable
    /// however long the script runs.
    /// </summary>
    public override object InitializeLifetimeService()
    {
      return null;
    }

    public string Execute(string line)
    {
      // Runs of spaces collapse; a line of only spaces, or one whose first word starts with #,
      // prints nothing, not even the echo.
      string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
      if (words.Length == 0 || words[0].StartsWith("#"))
        return "";
      StringBuilder output = new StringBuilder("> " + line.Trim() + "\n");
      // args holds the words after the command as converted by Argument, so args[0] pairs with
      // words[1]: for "open M 5 true" it is ["M", 5, true].
      object[] args = words.Skip(1).Select(Argument).ToArray();
      // Captured before the command runs so the check at the end can tell that open, close, answer
      // or a rule changed the current applet.
      VisualApplet applet = VisualApplet.Current;
      try
      {
        // These commands act on the current applet; the check turns a null applet into a readable
        // error.
        if (applet == null && new[] { "set", "select", "delete", "rule", "answer", "close", "show", "html" }.Contains(words[0]))
          throw new InvalidOperationException("no applet is open");
        Result result = Result.Success;
        switch (words[0])
        {
          case "culture":
            SysConfig.Culture = new CultureInfo(words[1]);
            break;
          case "right":
            // args[0] must already be an int from Argument; a word that is not a whole number
            // makes this cast throw.
            UserSession.Current.Rights.Add((int)args[0]);
            break;
          case "new":
            result = New(words[1], words.Skip(2), output);
            break;
          case "open":
            result = VisualApplet.Open(words[1], args.Skip(1).ToArray());
            break;
          case "set":
            // The value words are rejoined with single spaces and converted as one, so "set eb
            // Main St" sets "Main St" and "set cb true" the bool true; with no value the control
            // gets null.
            result = applet.Set(words[1], words.Length > 2 ? Argument(string.Join(" ", words.Skip(2))) : null);
            break;
          case "select":
            applet.Select(words[1], args.Skip(1).ToArray());
            break;
          case "delete":
            // args[1] is the row key; args[0] is the grid ID, which is passed as words[1] instead.
            applet.MarkDeleted(words[1], args[1]);
            break;
          case "rule":
            result = applet.Rule(words[1], args.Skip(1).ToArray());
            break;
          case "answer":
            result = applet.Answer(words[1]);
            break;
          case "close":
            // Every argument, the first included, becomes a value handed back to a parent applet.
            result = applet.Close(args);
            break;
          case "columns":
            Columns((SearchApplet)Monikers.Create(words[1]), words.Length > 2 ? words[2] : null, output);
            break;
          case "show":
            Show(applet, output);
            break;
          case "html":
            File.WriteAllText(words[1], applet.Html() ?? "");
            output.Append("wrote ").Append(words[1]).Append('\n');
            break;
          default:
            throw new InvalidOperationException("unknown command " + words[0]);
        }
        // A plain success prints nothing; the result is shown when it failed, found no data or
        // carries a message.
        if (!result.IsSuccess || result.IsNoDataFound || result.Message != null)
          output.Append("result: ").Append(result).Append('\n');
        if (VisualApplet.Current != applet)
          output.Append("current: ").Append(VisualApplet.Current == null ? "none" : VisualApplet.Current.GetType().FullName).Append('\n');
      }
      catch (Exception e)
      {
        // Any exception, such as a missing word or a failed cast, ends only this line; it is
        // reported and the script goes on.
        output.Append("error: ").Append(e.GetType().Name).Append(": ").Append(e.Message).Append('\n');
      }
      return output.ToString();
    }

    private static object Argument(string word)
    {
      int number;
      bool flag;
      // Integers are tried first with invariant rules, so "-3" and "007" become ints and "1.5"
      // stays a string; bool.TryParse then ignores case, so "True" becomes true.
      if (int.TryParse(word, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
        return number;
      return bool.TryParse(word, out flag) ? (object)flag : word;
    }

    /// <summary>Adds a record: Prop=Value pairs; a component-valued property takes the key of its record.</summary>
    private static Result New(string moniker, System.Collections.Generic.IEnumerable<string> assignments, StringBuilder output)
    {
      Component component = (Component)Monikers.Create(moniker);
      foreach (string assignment in assignments)
      {
        // The name runs to the first '=', so "Note=a=b" sets Note to "a=b"; an assignment without
        // '=' makes Substring throw.
        string name = assignment.Substring(0, assignment.IndexOf('='));
        // Underscores stand for spaces because the line was split on spaces: StreetName=Main_St
        // gives "Main St".
        string text = assignment.Substring(name.Length + 1).Replace('_', ' ');
        // The lookup is by exact, case-sensitive name; an unknown name gives null, and the next
        // use throws and is reported as an error.
        System.Reflection.PropertyInfo property = component.GetType().GetProperty(name);
        // Besides the component case below, non-string types are converted with invariant rules,
        // e.g. AddressKey=5 to the int 5.
        object value = text;
        // A component-valued property takes a key: a new instance of the property's type is loaded
        // by it, e.g. Parcel=3 loads parcel 3.
        if (typeof(IReadOnlyComponent).IsAssignableFrom(property.PropertyType))
        {
          IReadOnlyComponent part = (IReadOnlyComponent)Monikers.Create(property.PropertyType);
          part.PrimaryKey = int.Parse(text, CultureInfo.InvariantCulture);
          part.LoadByKey();
          value = part;
        }
        else if (property.PropertyType != typeof(string))
          value = Convert.ChangeType(text, property.PropertyType, CultureInfo.InvariantCulture);
        property.SetValue(component, value, null);
      }
      Result result = component.Add();
      // The key is printed whatever Add returned, so later commands can refer to the new record by
      // that number.
      output.Append(moniker).Append(" key ").Append(component.PrimaryKey).Append('\n');
      return result;
    }

    private static void Columns(SearchApplet applet, string mode, StringBuilder output)
    {
      Grid grid = new Grid();
      // All columns are printed afterwards, so the output shows what InsertColumns added at index
      // 0 and whether the placeholder is still there.
      grid.Columns.Add(new GridColumn { ID = "placeholder", Bind = "Address", Moniker = "Welririx.Property.Address" });
      Result result = applet.InsertColumns(grid, 0, mode);
      foreach (GridColumn column in grid.Columns)
        output.AppendFormat("column {0} \"{1}\" {2}{3}\n", column.ID, column.DisplayName, column.Bind, column.HideAlways ? " hidden" : "");
      if (!result.IsSuccess)
        output.Append("result: ").Append(result).Append('\n');
    }

    private static void Show(VisualApplet applet, StringBuilder output)
    {
      output.Append("applet ").Append(applet.GetType().FullName).Append('\n');
      if (applet.ViewUrl != null)
        output.Append("view ").Append(applet.ViewUrl).Append(applet.WindowTitle == null ? "" : " \"" + applet.WindowTitle + "\"").Append('\n');
      foreach (Command command in applet.Commands)
        output.Append("command ").Append(command).Append('\n');
      // Control values come first, skipping nulls and grids; grids follow, with each row marked *
      // when its key is among the selected rows.
      foreach (var value in applet.ControlValues.Where(v => v.Value != null && !(v.Value is GridState)))
        output.Append("value ").Append(value.Key).Append(" = ").Append(value.Value)
              .Append(applet.DisabledControls.Contains(value.Key) ? " (disabled)" : "").Append('\n');
      foreach (var grid in applet.ControlValues.Where(v => v.Value is GridState))
      {
        GridState state = (GridState)grid.Value;
        output.Append("grid ").Append(grid.Key).Append(": ").Append(state.Rows.Count).Append(" rows\n");
        // A row's own text is preferred; without it the row's item is described property by
        // property.
        foreach (GridRow row in state.Rows)
          output.Append(state.SelectedRows.Contains(row.Key) ? "  * " : "    ").Append(row.Key).Append(": ")
                .Append(row.Text ?? Describe(row.Item)).Append('\n');
      }
    }

    /// <summary>The properties of a record that hold a value.</summary>
    private static string Describe(object item)
    {
      // Lists name=value for each non-indexed public property except PrimaryKey, leaving out what
      // would print as nothing. A linked component shows as #key and a DateTime as yyyy-MM-dd
      // HH:mm unless it is DateTime.MinValue. Zero ints, empty strings and values of other types
      // such as bool or double are dropped, so Count 3 prints Count=3 and Count 0 prints nothing.
      return string.Join(" ", item.GetType().GetProperties().Where(p => p.GetIndexParameters().Length == 0 && p.Name != "PrimaryKey").Select(p =>
      {
        object value = p.GetValue(item, null);
        if (value is IReadOnlyComponent)
          value = "#" + ((IReadOnlyComponent)value).PrimaryKey;
        else if (value is DateTime)
          value = (DateTime)value == DateTime.MinValue ? null : ((DateTime)value).ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
        else if (!(value is string || value is int || value is long) || (value is int && (int)value == 0))
          value = null;
        return value == null || value as string == "" ? null : p.Name + "=" + value;
      }).Where(s => s != null));
    }
  }
}
