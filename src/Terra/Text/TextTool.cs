namespace Terra.Text
{
    /// <summary>
    /// Pomocné funkcie pre prácu s textom.
    /// </summary>
    public static class TextTool
    {
        /// <summary>
        /// Prázdny je null, prázdny reťazec aj reťazec len z medzier.
        /// </summary>
        public static bool IsEmpty(string text)
        {
            return string.IsNullOrWhiteSpace(text);
        }
    }
}
