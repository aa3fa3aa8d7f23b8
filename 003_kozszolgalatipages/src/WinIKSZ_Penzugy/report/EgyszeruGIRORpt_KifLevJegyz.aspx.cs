namespace kozszolgalati.pages.WinIKSZ_Penzugy.report
{
    /// <summary>
    /// Bank transfer payment list with deductions (EgyszeruUtalasGIRO): as the cash one, with the
    /// payee's account number in place of the signature.
    /// </summary>
    public class EgyszeruGIRORpt_KifLevJegyz : EgyszeruKPRpt_KifLevJegyz
    {
        public EgyszeruGIRORpt_KifLevJegyz()
        {
            utolsoField = "CimzettSzamlaSzam";
            utolsoName = "Számlaszám";
        }
    }
}
