namespace BriroDor.EntityFramework.Core.Helpers;

/// <summary>
/// Namespace of an earlier version that managers still import; its helpers now live in
/// BriroDor.EntityFramework.Base (EfTools), so it holds only this marker, which keeps those imports
/// resolving.
/// </summary>
internal static class NamespaceDoc
{
}
