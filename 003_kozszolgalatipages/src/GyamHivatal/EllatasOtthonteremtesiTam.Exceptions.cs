namespace kozszolgalati.pages.GyamHivatal
{
    public partial class EllatasOtthonteremtesiTam
    {
        // The errors of a record that the loaded row does not fit stand apart from the page, so that the
        // user controls that raise them (DataOtthonT, UgyAlapAdatokKerelemmel) compile while the page is left out.
        public class InvalidKerelemException : System.Exception
        {
            public InvalidKerelemException() { }
            public InvalidKerelemException(string message) : base(message) { }
        }

        public class InvalidEllatasException : System.Exception
        {
            public InvalidEllatasException() { }
            public InvalidEllatasException(string message) : base(message) { }
        }
    }
}
