namespace ExcelExport
{
    /// <summary>
    /// Plain labels of the export sheet; ReadFromExcel finds its columns by the same texts.
    /// </summary>
    internal static class Strings
    {
        public const string Null = "";
        public const string LBLOZ = "OZ";
        public const string LBLPosArt = "Pos.-Art";
        public const string LBLBezeichnung = "Bezeichnung";
        public const string LBLMenge = "Menge";
        public const string LBLEinheit = "Einheit";
        // Upper case: ReadFromExcel compares an upper-cased header with it and writes the GP column.
        public const string LBLEP = "GP";
        public const string LBLEP1 = "EP1";
        public const string LBLEP2 = "EP2";
        public const string LBLEP3 = "EP3";
        public const string LBLEP4 = "EP4";
        public const string LBLEP5 = "EP5";
        public const string LBLEP6 = "EP6";
        public const string LBLKalkEp = "Kalk. EP";
        public const string LBLAnzahl = "Anzahl";
        public const string LBLBemerkung = "Bemerkung";
        public const string LBLAK = "Angebotssumme";
        // Marker in front of the mark label of a bidder-text row.
        public const string BTStart = "BT ";
    }
}
