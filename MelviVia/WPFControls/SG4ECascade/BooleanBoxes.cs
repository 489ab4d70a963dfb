namespace MelviVia.WPFControls.SG4ECascade
{
    /// <summary>
    /// Boxed booleans shared by the dependency properties, so that setting a bool allocates
    /// nothing.
    /// </summary>
    public static class BooleanBoxes
    {
        public static readonly object TrueBox = true;

        private static readonly object FalseBox = false;

        public static object Box(bool value)
        {
            return value ? TrueBox : FalseBox;
        }
    }
}
