using Id.Cuverie.Data.Entities;

namespace Id.Cuverie.Info.Business.Tools.Scripting
{
  /// <summary>
  /// Globals given to the scripts; the data access is the one every script may use.
  /// </summary>
  public interface IScriptArguments
  {
    IDalCuverie Dal { get; }
  }

  /// <summary>
  /// A script that failed to compile or to run.
  /// </summary>
  public class ScriptException : Exception
  {
    public ScriptException(string message) : base(message) { }

    public ScriptException(string message, Exception inner) : base(message, inner) { }
  }
}
