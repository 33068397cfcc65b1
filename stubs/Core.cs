// Stand-in for the Welririx application framework: results, component interfaces, server settings,
// search operatives and small utilities. Plain and in memory; not the real framework.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using Welririx.Core;

namespace Welririx.Core
{
  public enum ResultSeverity { Undefined, Error, Major, Critical, Fatal }

  /// <summary>Outcome of an operation: code, severity, message and exception.</summary>
  public class Result
  {
    public Result(object source, long code, ResultSeverity severity, string message)
      : this(code, severity, message, null) { Source = source; }

    public Result(long code, ResultSeverity severity, string message) : this(code, severity, message, null) { }

    public Result(long code, ResultSeverity severity, string message, Exception exception)
    {
      Code = code;
      Severity = severity;
      Message = message;
      Exception = exception;
    }

    public object Source { get; private set; }
    public long Code { get; private set; }
    public ResultSeverity Severity { get; private set; }
    public string Message { get; private set; }
    public Exception Exception { get; private set; }
    public bool IsNoDataFound { get; private set; }
    public bool HasFailed { get { return Severity >= ResultSeverity.Error || Exception != null; } }
    public bool IsSuccess { get { return !HasFailed; } }

    public static Result Success { get { return new Result(0, ResultSeverity.Undefined, null); } }
    public static Result NoDataFound { get { return new Result(0, ResultSeverity.Undefined, null) { IsNoDataFound = true }; } }

    /// <summary>Keeps the worse of the two; NoDataFound when either is.</summary>
    public static Result operator +(Result a, Result b)
    {
      Result worse = b.HasFailed && (!a.HasFailed || b.Severity > a.Severity) ? b : a;
      Result sum = new Result(worse.Code, worse.Severity, worse.Message, worse.Exception) { Source = worse.Source };
      sum.IsNoDataFound = a.IsNoDataFound || b.IsNoDataFound;
      return sum;
    }

    public override string ToString()
    {
      return (IsNoDataFound ? "NoDataFound " : "") + Severity + " " + Code + ": " + Message
        + (Exception == null ? "" : " (" + Exception.Message + ")");
    }
  }

  public interface IReadOnlyComponent
  {
    object PrimaryKey { get; set; }
    bool ProcessCollectionsRecursively { set; }
    Result Load();
    Result LoadByKey();
    Result LoadByID();
    T GetProperty<T>(string name);
  }

  public interface IComponent : IReadOnlyComponent
  {
    Result Add();
    Result Update();
    Result Delete();
    Result BeginTransaction();
    Result CommitTransaction();
    Result RollBackTransaction();
  }
}

namespace Welririx.Core.ServerApplication
{
  /// <summary>The server's settings: its culture comes from the host's setting "Culture" (default en-US).</summary>
  public static class SysConfig
  {
    private static CultureInfo culture;

    public static CultureInfo Culture
    {
      get { return culture ?? (culture = new CultureInfo(ConfigurationManager.AppSettings["Culture"] ?? "en-US")); }
      set { culture = value; }
    }
  }
}

namespace Welririx.Core.BusinessDomain
{
  /// <summary>One failed item of a bulk update.</summary>
  public class BulkUpdateError
  {
    public BulkUpdateError(Result result, object component)
    {
      Result = result;
      Component = component;
    }

    public Result Result { get; private set; }
    public object Component { get; private set; }
    public string Message { get { return Result.Message; } }
    public long Code { get { return Result.Code; } }
  }
}

namespace Welririx.Core.Data
{
  public enum Concatinator { Undefined, And }

  /// <summary>Search criteria; a record matches when every criterion holds.</summary>
  public class DBOperativeCollection
  {
    private readonly List<Func<object, bool>> criteria = new List<Func<object, bool>>();

    public int Count { get { return criteria.Count; } }

    public void Add(IDOpNestCollection nested)
    {
      criteria.Add(nested.Matches);
    }

    public void Add<T>(Expression<Func<T, bool>> criterion)
    {
      Func<T, bool> test = criterion.Compile();
      criteria.Add(o => o is T && test((T)o));
    }

    public void Add(Func<object, bool> criterion)
    {
      criteria.Add(criterion);
    }

    public bool Matches(object record)
    {
      return criteria.All(c => c(record));
    }
  }

  /// <summary>A nested group of criteria, joined to the others with AND.</summary>
  public class IDOpNestCollection
  {
    private readonly DBOperativeCollection inner;

    public IDOpNestCollection(DBOperativeCollection inner, Concatinator before, Concatinator after)
    {
      this.inner = inner;
    }

    public bool Matches(object record)
    {
      return inner.Matches(record);
    }
  }
}

namespace Welririx.Utility
{
  public static class Converter
  {
    public static int CastToInt(object value)
    {
      return Convert.ToInt32(value, CultureInfo.InvariantCulture);
    }
  }
}

namespace Welririx.Common
{
  public static class NullDefault
  {
    public static DateTime DateTimeDefault { get { return DateTime.MinValue; } }
  }
}
