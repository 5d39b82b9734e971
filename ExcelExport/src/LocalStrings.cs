/*
 * Holds German message texts as constants in nested static classes. The Part constants are
 * fragments. ColumnNotFoundPart2 and Part3 are alternative endings after the file name, one naming
 * the OZ column and one the EP column. The FoundBadFormat parts carry their own commas, colons and
 * spaces, so the values fit between them without extra separators.
 */
namespace ExcelExport
{
    /// <summary>
    /// Message parts; ReadFromExcel joins them with the file name, row, column and error text.
    /// </summary>
    internal static class LocalStrings
    {
        public static class Input
        {
            public static class InputManual
            {
                public const string LblAllExistInputDataWillBeDeleted = "Alle bisher eingegebenen Preise und Bietertexte werden überschrieben. Fortfahren?";
            }
        }

        public static class Messages
        {
            public const string LBLDelete = "Daten überschreiben";
            public const string ColumnNotFoundPart1 = "In der Datei ";
            public const string ColumnNotFoundPart2 = " wurde keine Spalte \"OZ\" gefunden.";
            public const string ColumnNotFoundPart3 = " wurde keine Spalte \"EP\" gefunden.";
            public const string FoundBadFormatPart1 = "Ungültiger Wert in Zeile ";
            public const string FoundBadFormatPart2 = ", Spalte ";
            public const string FoundBadFormatPart3 = ": ";
            public const string FoundBadFormatPart4 = " Der Import wurde abgebrochen.";
        }
    }
}
