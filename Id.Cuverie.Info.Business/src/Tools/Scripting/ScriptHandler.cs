/*
 * Compiles and runs C# scripts with the Roslyn scripting API, passing a TArgs object as the script
 * globals so that script code can use its members, such as Dal, by name. References and imports go
 * into the shared ScriptOptions first. Each AddCode call then compiles one script with those
 * options and stores it under an identifier. ExecuteAll runs the stored scripts in the order they
 * were added, and Execute runs one by identifier.
 */
using System.Reflection;
using System.Collections.Generic;
using Id.Cuverie.Data.Entities;
using Microsoft.CodeAnalysis.CSharp.Scripting;
using Microsoft.CodeAnalysis.Scripting;

namespace Id.Cuverie.Info.Business.Tools.Scripting
{
  public class BasicScriptArguments : IScriptArguments
  {
    public required IDalCuverie Dal { get; init; }
  }


  public class ScriptHandler<TArgs> where TArgs : IScriptArguments
  {
    private ScriptOptions options = ScriptOptions.Default;
    private IList<string> orderedIdentifiers = new List<string>();
    private IDictionary<string, Script> scripts = new Dictionary<string, Script>();

    public ScriptHandler()
    {
    }


    public ScriptHandler<TArgs> WithManagers()
    {
      AddAssembly("Id.Cuverie.Data.Entities.Manager.dll");
      AddAssembly("Id.Cuverie.Data.Entities.Model.dll");
      AddAssembly("BriroDor.dll");

      return this;
    }


    public ScriptHandler<TArgs> WithModels()
    {
      AddAssembly("Id.Cuverie.Model.dll");

      return this;
    }


    public ScriptHandler<TArgs> AddAssembly(string assemblyName)
    {
      ArgumentException.ThrowIfNullOrEmpty(assemblyName);

      // The file is looked up relative to the current directory first, then beside the assembly
      // holding ScriptHandler, then in the folder of the core runtime library.
      string name = Path.GetFullPath(assemblyName);

      if (!File.Exists(name))
        name = Path.Combine(Path.GetDirectoryName(typeof(ScriptHandler<TArgs>).Assembly.Location)!, assemblyName);

      if (!File.Exists(name))
        name = Path.Combine(Path.GetDirectoryName(typeof(object).Assembly.Location)!, assemblyName);

      if (!File.Exists(name))
        throw new DllNotFoundException($"Failed to find assembly {assemblyName}, try to add assembly from a type");

      // Assembly.LoadFrom loads the file into the process, and the assembly becomes a reference
      // for scripts compiled afterwards.
      options = options.AddReferences(Assembly.LoadFrom(name));
      return this;
    }

    public ScriptHandler<TArgs> AddAssembly(Type type)
    {
      options = options.AddReferences(type.Assembly);
      return this;
    }

    public ScriptHandler<TArgs> AddImports(params string[] namespaces)
    {
      options = options.AddImports(namespaces);
      return this;
    }

    public ScriptHandler<TArgs> AddCode(string identifier, string code)
    {
      // Compilation happens here with the current options, so assemblies and imports added later
      // do not reach this script.
      Script script = CSharpScript.Create(code, options, typeof(TArgs));
      IEnumerable<Microsoft.CodeAnalysis.Diagnostic> errors = script.Compile();

      IList<string> errorsList = new List<string>();
      foreach (var diagnostic in errors)
      {
        // Warnings and other non-error diagnostics are ignored; all error messages are joined, one
        // per line, into a single ScriptException.
        if (diagnostic.Severity == Microsoft.CodeAnalysis.DiagnosticSeverity.Error)
          errorsList.Add(diagnostic.GetMessage());
      }

      if (errorsList.Count > 0)
        throw new ScriptException($"Script compilation failed : {string.Join("\n", errorsList)}");

      orderedIdentifiers.Add(identifier);
      scripts.Add(identifier, script);
      return this;
    }

    public async Task ExecuteAll(TArgs arg)
    {
      if (orderedIdentifiers.Count == 0)
        return;

      foreach (var identifier in orderedIdentifiers)
      {
        var script = scripts[identifier];

        // The catch predicate returns false, so an exception thrown by a script leaves RunAsync
        // and stops the remaining scripts.
        ScriptState result = await script.RunAsync(arg, exception => false);

        if (result.Exception is not null)
          throw new ScriptException($"Script execution failed : {result.Exception.Message}", result.Exception);
      }
    }

    public async Task Execute(string identifier, TArgs arg)
    {
      // An unknown identifier throws KeyNotFoundException, and a script exception propagates to
      // the caller.
      var script = scripts[identifier];

      await script.RunAsync(arg);
    }
  }
}
