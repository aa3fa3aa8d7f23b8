/*
 * Holds shared lookup data for the Kerelem page: four string arrays of care-form IDs, two income
 * label texts and a list of two single-letter codes. All members are static, so one copy serves
 * every request, and the arrays are public and writable from any code.
 */
using AjaxControlToolkit;
using BelneDex;
using Fuggvenyek;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using NPOI.OpenXmlFormats.Dml.Diagram;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web;
using System.Web.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.Expressions;

namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages
{
    public partial class Kerelem : System.Web.UI.Page
    {
        /// <summary>
        /// Three of these IDs (2115, 2116, 2200) also appear in FogyasztasiEgysegEllatasId, so one
        /// ID can belong to both lists.
        /// </summary>
        public static string[] EllFormaIDWithRSz =
        {"2115","2116","2102","2200"};

        public static string[] FogyasztasiEgysegEllatasId =
        { "5002" /* 5002 Ételtámogatás */ , "2115" /* 2115 Adósságkezelési szolgáltatás */, "2116" /* 2116 Lakásfenntartással kapcsolatos rendkívüli támogatás */ , "2200" /* 2200 Temetési támogatás */, "2221" /* 2221 Ápolási díj */};


        /// <summary>
        /// Unlike the other arrays, these entries come from EllformaConst constants rather than
        /// string literals.
        /// </summary>
        public static string[] EllFormaIDWithLft = 
        { EllformaConst.IDS_TTLFT_P /* 2123 Tüzelőanyag támogatása természetben */ , EllformaConst.IDS_TTLFT_T /* 5031 Tüzelőanyag támogatása természetben */ };

        public static string[] EllFormaIDWithKozGyogy =
        { "2210" /* 2210 Köztemetés és a köztemetéshez kapcsolódó temetési költségek */ };

        /// <summary>
        /// The two labels differ only in their basis: income per person versus income per
        /// consumption unit.
        /// </summary>
        private static readonly string LBL_EGYFOJOV = "1 főre eső jövedelem";
        private static readonly string LBL_FOGYEGYSEGJOV = "1 fogyasztási egységre eső jövedelem";

        /// <summary>
        /// Kept as a List so that membership of "N" or "V" can be tested with Contains.
        /// </summary>
        private static readonly List<string> ElutasitasokJelzese = new List<string>(new string[] { "N", "V" });

        #region Autócompletek
        #endregion
    }
}
