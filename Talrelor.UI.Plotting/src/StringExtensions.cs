namespace Talrelor.UI.Plotting
{
    public static class StringExtensions
    {
        /// <summary>
        /// True for null, empty and whitespace-only strings.
        /// </summary>
        public static bool IsNullOrWhiteSpace(this string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }
    }
}
