namespace kozszolgalati.pages.iratminta
{
    /// <summary>
    /// One value read from a resource element (XmlResourceReader.read selects the attribute's text into it).
    /// </summary>
    public class AttributeValue<T>
    {
        public T ertek;

        public AttributeValue(T ertek)
        {
            this.ertek = ertek;
        }
    }
}
