namespace kozszolgalati.pages.WinIKSZ_Szoc.report
{
    /// <summary>
    /// The carer - cared-for list filtered by person (list type 16): the list page opens it with Apolt=1 when the
    /// cared-for were filtered (the cared-for lead, the carer's name is last) and with Apolo=1 when only the
    /// carers were (the carer leads). The second UgyfelNev of the query is UgyfelNev1 in the stored table.
    /// </summary>
    public class jarasListakrpt_apoloapoltnevsor : JarasListakReport
    {
        public jarasListakrpt_apoloapoltnevsor() : base("Ápoló - Ápolt lista", "EllatasJogcim,rnk",
            new[] { "Ellátás / Jogcím", "Sorsz", "Ápolt neve", "Születési ideje", "TAJ száma", "Életvitelszerű címe",
                "Határozatszám", "Határozat kelte", "Folyósítás kezdete", "Folyósítás vége", "Ellátás összege", "Ápoló neve" },
            new[] { "EllatasJogcim", "rnk", "UgyfelNev", "SzulIdo", "TajSzam", "Cim",
                "FelvUgyiratszam", "FelvetelDatuma", "FolyositasDatum", "MegszunesDatuma", "UtalasOsszeg", "UgyfelNev1" },
            new[] { 150, 10, 50, 25, 30, 80, 35, 25, 25, 25, 30, 50 },
            new[,] { { 0, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 }, { 1, 1, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0 } },
            "UtalasOsszeg")
        {
        }

        protected override string[] getFieldnames()
        {
            string[] fieldnames = base.getFieldnames();
            if (Request.QueryString["Apolo"] == "1")
            {
                fieldnames = (string[])fieldnames.Clone();
                fieldnames[2] = "Ápoló neve";
                fieldnames[11] = "Ápolt neve";
            }
            return fieldnames;
        }
    }
}
