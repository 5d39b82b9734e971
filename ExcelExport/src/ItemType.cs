namespace ExcelExport
{
    /// <summary>
    /// The PosArt values that BoqDocument.ReadGaeb writes.
    /// </summary>
    internal static class ItemType
    {
        // A row without a position type: the LV headings.
        public const string normalePosition = "";
        public const string position = "Position";
        public const string hinweis = "Hinweis";
        public const string neutralePosition = "Text";
        public const string bedarfsposition = "Bedarfsposition";
        public const string zulage = "Zulage";
        public const string eventualposition = "Eventualposition";
        public const string baukopf = "Baukopf";
        public const string sonderposition = "Sonderposition";
        public const string hauptleistung = "Hauptleistung";
        // Upper case: compared with PosArt.ToUpper().
        public const string interneTabellenposition = "INTERNE TABELLENPOSITION";
    }
}
