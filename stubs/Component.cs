// Stand-in for the Welririx application framework: the business component base, its in-memory
// store and transactions, component collections and moniker resolution. Not the real framework.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Welririx.Core.Data;
using Welririx.Core.ServerApplication;

namespace Welririx.Core.Business
{
  /// <summary>
  /// A business component. Each component type keeps its records in one in-memory store: copies of
  /// its public properties, a component-valued property stored by its key.
  /// </summary>
  public abstract class Component : IComponent
  {
    private class Table
    {
      public int NextKey = 2;
      public SortedDictionary<int, Dictionary<string, object>> Rows = new SortedDictionary<int, Dictionary<string, object>>();
    }

    private static Dictionary<Type, Table> store = new Dictionary<Type, Table>();
    private static readonly Stack<Dictionary<Type, Table>> snapshots = new Stack<Dictionary<Type, Table>>();

    /// <summary>Name of the int property that holds the key.</summary>
    protected abstract string KeyProperty { get; }

    /// <summary>Properties that identify a record for LoadByID.</summary>
    protected abstract string[] IdentityProperties { get; }

    public object PrimaryKey
    {
      get { return GetType().GetProperty(KeyProperty).GetValue(this, null); }
      set { GetType().GetProperty(KeyProperty).SetValue(this, Convert.ToInt32(value), null); }
    }

    public bool ProcessCollectionsRecursively { get; set; }

    private int Key { get { return (int)PrimaryKey; } }

    private Table Records { get { return TableOf(GetType()); } }

    private static Table TableOf(Type type)
    {
      while (type.BaseType != typeof(Component))
        type = type.BaseType;
      Table table;
      if (!store.TryGetValue(type, out table))
        store[type] = table = new Table();
      return table;
    }

    private IEnumerable<PropertyInfo> StoredProperties
    {
      get
      {
        return GetType().GetProperties().Where(p => p.CanRead && p.CanWrite && p.DeclaringType != typeof(Component)
          && p.GetIndexParameters().Length == 0);
      }
    }

    private Dictionary<string, object> ToRecord()
    {
      return StoredProperties.ToDictionary(p => p.Name, p =>
      {
        object value = p.GetValue(this, null);
        return value is Component ? ((Component)value).PrimaryKey : value;
      });
    }

    private void Fill(Dictionary<string, object> record)
    {
      foreach (PropertyInfo p in StoredProperties)
      {
        object value;
        record.TryGetValue(p.Name, out value);
        if (value != null && !p.PropertyType.IsInstanceOfType(value))
        {
          Component part = (Component)Monikers.Create(p.PropertyType);
          part.PrimaryKey = value;
          value = part.LoadByKey().IsNoDataFound ? null : part;
        }
        p.SetValue(this, value, null);
      }
    }

    /// <summary>True when the value counts as set: not null, empty, zero, false or the minimum date.</summary>
    internal static bool HoldsValue(object value)
    {
      return value != null && !(value is string && (string)value == "") && !(value is DateTime && (DateTime)value == DateTime.MinValue)
        && !(value is bool && !(bool)value) && !(value is int && (int)value == 0) && !(value is decimal && (decimal)value == 0);
    }

    private static bool SameValue(object a, object b)
    {
      if (!HoldsValue(a) || !HoldsValue(b))
        return HoldsValue(a) == HoldsValue(b);
      return a is string ? string.Equals((string)a, b as string, StringComparison.OrdinalIgnoreCase) : a.Equals(b);
    }

    public virtual Result Load()
    {
      return LoadByKey();
    }

    public virtual Result LoadByKey()
    {
      Dictionary<string, object> record;
      if (!Records.Rows.TryGetValue(Key, out record))
        return Result.NoDataFound;
      Fill(record);
      return Result.Success;
    }

    /// <summary>Loads the other record whose identifying properties equal this one's.</summary>
    public virtual Result LoadByID()
    {
      Dictionary<string, object> mine = ToRecord();
      foreach (KeyValuePair<int, Dictionary<string, object>> record in Records.Rows)
      {
        if (record.Key != Key && IdentityProperties.All(name => SameValue(mine[name], record.Value[name])))
        {
          Fill(record.Value);
          return Result.Success;
        }
      }
      return Result.NoDataFound;
    }

    public virtual Result Add()
    {
      PrimaryKey = Records.NextKey++;
      Records.Rows[Key] = ToRecord();
      return Result.Success;
    }

    public virtual Result Update()
    {
      if (!Records.Rows.ContainsKey(Key))
        return Result.NoDataFound;
      Records.Rows[Key] = ToRecord();
      return Result.Success;
    }

    public virtual Result Delete()
    {
      return Records.Rows.Remove(Key) ? Result.Success : Result.NoDataFound;
    }

    public Result BeginTransaction() { return BeginStoreTransaction(); }
    public Result CommitTransaction() { return CommitStoreTransaction(); }
    public Result RollBackTransaction() { return RollBackStoreTransaction(); }

    /// <summary>Snapshots the whole store; a rollback restores it.</summary>
    internal static Result BeginStoreTransaction()
    {
      snapshots.Push(store.ToDictionary(t => t.Key, t => new Table
      {
        NextKey = t.Value.NextKey,
        Rows = new SortedDictionary<int, Dictionary<string, object>>(
          t.Value.Rows.ToDictionary(r => r.Key, r => new Dictionary<string, object>(r.Value)))
      }));
      return Result.Success;
    }

    internal static Result CommitStoreTransaction()
    {
      if (snapshots.Count > 0)
        snapshots.Pop();
      return Result.Success;
    }

    internal static Result RollBackStoreTransaction()
    {
      if (snapshots.Count > 0)
        store = snapshots.Pop();
      return Result.Success;
    }

    public T GetProperty<T>(string name)
    {
      return (T)GetType().GetProperty(name).GetValue(this, null);
    }

    /// <summary>
    /// Adds one criterion per property that holds a value: text matches from its start (or whole)
    /// ignoring case unless matchCase, a component by its key, anything else by equality.
    /// </summary>
    public Result GetSearchParams(string module, string component, object fields, DBOperativeCollection parameters,
                                  object order, bool startsWith, bool matchCase)
    {
      StringComparison comparison = matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
      foreach (PropertyInfo p in StoredProperties.Where(p => p.Name != KeyProperty))
      {
        object wanted = p.GetValue(this, null);
        if (!HoldsValue(wanted))
          continue;
        PropertyInfo property = p;
        if (wanted is string)
          parameters.Add(o =>
          {
            string text = property.GetValue(o, null) as string;
            return text != null && (startsWith ? text.StartsWith((string)wanted, comparison) : text.Equals((string)wanted, comparison));
          });
        else if (wanted is Component)
          parameters.Add(o =>
          {
            Component part = property.GetValue(o, null) as Component;
            return part != null && Equals(part.PrimaryKey, ((Component)wanted).PrimaryKey);
          });
        else
          parameters.Add(o => Equals(property.GetValue(o, null), wanted));
      }
      return Result.Success;
    }

    /// <summary>Every record of the given component type, loaded.</summary>
    public static List<Component> LoadAll(Type type)
    {
      List<Component> all = new List<Component>();
      foreach (Dictionary<string, object> record in TableOf(type).Rows.Values.ToList())
      {
        Component component = (Component)Activator.CreateInstance(type);
        component.Fill(record);
        all.Add(component);
      }
      return all;
    }

    /// <summary>Empties the whole store (a new session).</summary>
    public static void ClearStore()
    {
      store.Clear();
      snapshots.Clear();
    }
  }

  /// <summary>A collection of components of one type.</summary>
  public abstract class ComponentCollection : IEnumerable
  {
    protected readonly ArrayList items = new ArrayList();

    protected abstract Type ItemType { get; }

    public int Count { get { return items.Count; } }

    public Result LoadAll()
    {
      items.Clear();
      items.AddRange(Component.LoadAll(ItemType));
      return Result.Success;
    }

    public Component NewItem()
    {
      return (Component)Activator.CreateInstance(ItemType);
    }

    public IEnumerator GetEnumerator()
    {
      return items.GetEnumerator();
    }
  }

  /// <summary>
  /// Resolves a moniker: a culture-dependent one through the modules' settings files
  /// (embedded *.Monikers.config), else a full type name; an interface resolves to its class.
  /// </summary>
  public static class Monikers
  {
    private static List<Assembly> assemblies;

    private static IEnumerable<Assembly> Assemblies
    {
      get
      {
        if (assemblies == null)
        {
          AppDomain domain = AppDomain.CurrentDomain;
          string dir = domain.RelativeSearchPath == null ? domain.BaseDirectory : Path.Combine(domain.BaseDirectory, domain.RelativeSearchPath);
          foreach (string file in Directory.GetFiles(dir, "Welririx.*.dll"))
            Assembly.Load(AssemblyName.GetAssemblyName(file));
          assemblies = domain.GetAssemblies().Where(a => a.GetName().Name.StartsWith("Welririx.")).ToList();
        }
        return assemblies;
      }
    }

    public static Type Resolve(string moniker)
    {
      string culture = SysConfig.Culture.Name;
      foreach (Assembly assembly in Assemblies)
      {
        foreach (string resource in assembly.GetManifestResourceNames().Where(r => r.EndsWith(".Monikers.config")))
        {
          using (Stream stream = assembly.GetManifestResourceStream(resource))
          {
            XElement entry = XDocument.Load(stream).Root.Elements("moniker")
              .Where(m => (string)m.Attribute("name") == moniker).Elements("culture")
              .FirstOrDefault(c => string.Equals((string)c.Attribute("name"), culture, StringComparison.OrdinalIgnoreCase));
            if (entry != null)
              moniker = (string)entry.Attribute("type");
          }
        }
      }
      Type type = Assemblies.Select(a => a.GetType(moniker)).FirstOrDefault(t => t != null);
      if (type == null)
        throw new TypeLoadException("Unknown moniker " + moniker + " for culture " + culture);
      return Resolve(type);
    }

    /// <summary>An interface or abstract class resolves to the least derived class that implements it.</summary>
    public static Type Resolve(Type type)
    {
      if (!type.IsInterface && !type.IsAbstract)
        return type;
      return Assemblies.SelectMany(a => a.GetTypes())
        .Where(t => t.IsClass && !t.IsAbstract && type.IsAssignableFrom(t))
        .OrderBy(t => { int depth = 0; for (Type b = t; b != null; b = b.BaseType) depth++; return depth; })
        .First();
    }

    public static object Create(string moniker)
    {
      return Activator.CreateInstance(Resolve(moniker));
    }

    public static object Create(Type type)
    {
      return Activator.CreateInstance(Resolve(type));
    }
  }
}
