namespace Talrelor.UI.Foundation.Primitives
{
    // Declared only so that the namespace YAxis.cs imports exists; nothing here is used.
    internal static class NamespacePlaceholder
    {
    }
}
