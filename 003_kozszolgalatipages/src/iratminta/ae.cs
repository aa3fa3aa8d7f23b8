namespace kozszolgalati.pages.iratminta
{
    /// <summary>
    /// One value read from a resource element (XmlResourceReader.read selects the attribute's text into it).
    /// </summary>
    public class ae<T>
    {
        public T ertek;

        public ae(T ertek)
        {
            this.ertek = ertek;
        }
    }
}
