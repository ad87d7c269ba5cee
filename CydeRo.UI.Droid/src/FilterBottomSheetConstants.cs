namespace CydeRo.UI.Droid
{
    /// <summary>
    /// The filter sheet's category grid has MaxNumberColumns spans. A filter item takes
    /// MinNumberColumns of them (three per row), a recipe type item OtherColumns (two per row).
    /// </summary>
    public static class FilterBottomSheetConstants
    {
        public const int MaxNumberColumns = 6;

        public const int MinNumberColumns = 2;

        public const int OtherColumns = 3;
    }
}
