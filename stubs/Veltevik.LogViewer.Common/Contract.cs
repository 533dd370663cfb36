// Stand-in for the log viewer's contract assembly, which is not part of this project: only the
// members that the add-on implements.
using System;

namespace Veltevik.LogViewer.Common
{
  /// <summary>
  /// Marks an assembly as an add-on of the log viewer.
  /// </summary>
  public interface IAddOn
  {
  }
}

namespace Veltevik.LogViewer.Common.Sql
{
  /// <summary>
  /// A user-defined function that the log viewer's SQL can call by its name.
  /// </summary>
  public interface ISqlFunction
  {
    string Name { get; }
    Type[] ParameterTypes { get; }
    Type ReturnType { get; }
    bool CacheResult { get; }
    object Execute(object[] parameters);
  }
}
