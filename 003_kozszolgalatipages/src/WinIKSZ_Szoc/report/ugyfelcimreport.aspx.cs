/*
 * Renders a printable HTML table of clients with all their addresses, two clients per table row.
 * setParameters reuses the filter of a stored SqlCommand to build a query returning one row per
 * client address, with snr numbering the clients. getPrintText runs the query, groups consecutive
 * rows by snr and pairs the groups. addRecList writes one table row, addRec writes one client's
 * cell, and addressType supplies each address's short label. The image button handlers print the
 * page or close it in the browser.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Fuggvenyek;
using System.Data.SqlClient;
using System.Data;

namespace kozszolgalati.pages.WinIKSZ_Szoc.report
{
    public partial class UgyfelCimReport : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected HtmlGenericControl DivGombokPR;
        protected ImageButton ImageButtonPrintInPreView;
        protected Label LabelPrintInPreView;
        protected HtmlGenericControl DivGombokBack;
        protected ImageButton ImageButtonBack;
        protected Label LabelBack;
        protected UserControls.ReportHeader ReportHeaderOne;
        protected Label LabelCaptionPrintTitle;
        protected HtmlGenericControl foot_text;
        protected UserControls.ReportFooter ReportFooterOne;

        private string commandString = "";
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Returns the whole table as one string. It returns an empty string when no command is
        /// stored or when the query yields no rows.
        /// </summary>
        public string getPrintText()
        {
            string ret = "";
            SqlParameter[] commandParameters = setParameters();
            if (commandString.Length > 0)
            {
                DataTable table = DBFuncs.getValueFromSql<DataTable>(commandString, commandParameters);
                if (table != null && table.Rows.Count > 0)
                {
                    ret = "<table>";
                    // nr holds the previous row's snr. Because -1 never equals a ROW_NUMBER value,
                    // the first row always starts a new client. list collects the left client's
                    // rows and list2 the right client's.
                    int nr = -1;
                    List<DataRow> list = new List<DataRow>();
                    List<DataRow> list2 = new List<DataRow>();
                    for (int i = 0; i < table.Rows.Count;i++)
                    {
                        // Trace for snr values 1,1,2,3,3: both 1 rows go to list, and 2 starts
                        // list2. The first 3 flushes the pair (1 | 2) and restarts list, and the
                        // second 3 joins it. This relies on each client's rows arriving
                        // consecutively.
                        if(nr != Convert.ToInt32(table.Rows[i]["snr"]))
                        {
                            if(list.Count > 0 && list2.Count == 0)
                            {
                                list2.Add(table.Rows[i]);
                            }
                            else
                            {
                                if (list.Count > 0)
                                {
									ret += addRecList(list,list2);
									list.Clear();
                                    list2.Clear();
								}
								list.Add(table.Rows[i]);
							}
						}
                        else
                        {
                            if(list2.Count > 0)
                            {
                                list2.Add(table.Rows[i]);
							}
                            else
                            {
								list.Add(table.Rows[i]);
							}
						}
						nr = Convert.ToInt32(table.Rows[i]["snr"]);
					}
					// A leftover single client is written with an empty right cell, and a leftover
					// pair gets both cells.
					if (list.Count > 0)
					{
						ret += list2.Count > 0 ? addRecList(list, list2) : addRecList(list);
					}
					ret += "</table>";
				}
            }
            return ret;
		}

        /// <summary>
        /// Accepts one or two row lists; with only one, the second cell is written empty. Each list
        /// must be non-empty, because addRec reads its first row.
        /// </summary>
        private string addRecList(params List<DataRow>[] lists)
        {
			string ret = "";
           if(lists.Length == 0){return "";}
			ret = "<tr>";
			ret += "<td>";
            ret += addRec(lists[0].ToArray());
			ret += "</td>";
			ret += "<td>";
            ret += lists.Length == 2 ? addRec(lists[1].ToArray()) : "";
			ret += "</td>";
			ret += "</tr>";
            return ret;
		}

        /// <summary>
        /// The heading comes from the first record only, since all records share the same client.
        /// Field values are HTML-encoded before they are inserted.
        /// </summary>
        private string addRec(params DataRow[] records)
        {
			string ret = "";
			ret += "<table cellpadding='0' cellspacing='0'>";
			ret += "<tr>";
			ret += "<td style='font-weight:bold'>";
			ret = ret + HttpUtility.HtmlEncode(records[0]["snr"].ToString())+". "+ HttpUtility.HtmlEncode(records[0]["UgyfelNev"].ToString());
			ret += "</td>";
			ret += "</tr>";
            for (int i = 0; i < records.Length; i++)
            {
                // A client with no address comes through the LEFT JOIN with CimTipusID as DBNull.
                // DBNull's ToString is empty, so only the heading is printed for that client.
                if (records[i]["CimTipusID"].ToString().Length > 0)
                {
					ret += "<tr>";
					ret += "<td>";
					ret = ret + "&nbsp&nbsp" + addressType(Convert.ToInt32(records[i]["CimTipusID"])) + ". " + HttpUtility.HtmlEncode(records[i]["Lakcim"].ToString());
					ret += "</td>";
					ret += "</tr>";
				}
            }
			ret += "</table>";
            return ret;
		}

        /// <summary>
        /// Maps address type IDs 1 to 6 to short prefixes. Any other value returns null, which
        /// concatenates as nothing and leaves just the ". " separator.
        /// </summary>
        private string addressType(int type)
        {
            string ret = null;
            //1	LKH	Lakcím
            //2	TARTIM	Tartózkodási hely
            //3	SZVHL	Szülő lakcíme
            //4	SZLTHL	Szülő tartózkodási helye
            //5	LEVCIM	Levelezési cím
            //6	Utolsó lakcím
            switch (type)
            {
                case 1:
                    ret = "L:";
                    break;

                case 2:
                    ret = "T:";
                    break;
                case 3:
                    ret = "SZM:";
                    break;
                case 4:
                    ret = "SZL:";
                    break;
                case 5:
                    ret = "E:";
                    break;
                case 6:
                    ret = "U:";
                    break;
                default:
                    break;
            }
            return ret;
        }
        /// <summary>
        /// Registers a script that makes the browser open its print dialog.
        /// </summary>
        protected void tempPrintPage(object sender, ImageClickEventArgs e)
        {
            PageAndBrowserFunctions.startJavaScriptStat(this.Page, "window.print();");
        }

        protected void tempPrintCancel(object sender, ImageClickEventArgs e)
        {
            PageAndBrowserFunctions.windowClosePage(this.Page);
        }

        private SqlParameter[] setParameters()
        {
            // Reads the SqlCommand stored for the statistics module; only its WHERE part and its
            // parameters are reused.
            SqlCommand commandParam = Classes.ServerVariables.Store.getReportParams<SqlCommand>(this.Page, "", WebIKSZ.getModulIDStat().ToString());
            if (commandParam != null)
            {
                // The inner ROW_NUMBER gives each client a single snr before the address join, so
                // all of that client's address rows share it. The outer ORDER BY sorts by the same
                // name keys. Within a client, the primary address comes first, followed by lower
                // type IDs.
                commandString = string.Format(@"SELECT snr,u.UgyfelID, u.UgyfelNev, u.SzulIdo, u.AnyjaNeve, u.TAJSzam, u.HalmozottanHatranyos,uc.CimTipusID,
                        (cu.KozteruletNev + ' ' + ckj.Megnevezes) as KozteruletNev, uc.Hazszam, ct.TelepulesNev,ct.irszam+' '+ct.TelepulesNev+', '+cu.KozteruletNev 
                    + ' ' + ckj.Megnevezes+' '+uc.hazszam as Lakcim
                    FROM (SELECT ROW_NUMBER() OVER(ORDER BY UgyfelNev,SzulIdo,AnyjaNeve) AS snr,UgyfelID, UgyfelNev, dbo.LongYearMonthDay2(SzulIdo) as SzulIdo, TipusID,
                        AnyjaNeve, TAJSzam, HalmozottanHatranyos, NagykoruvaValas, Rontott, Aktiv FROM SzeUgyfel) u
                    LEFT OUTER JOIN SzeUgyfelCim uc ON ( u.UgyfelID = uc.UgyfelID)
                    LEFT OUTER JOIN CimTelepules ct ON (uc.TelepulesID = ct.TelepulesID)
                    LEFT OUTER JOIN CimOrszag co ON (co.OrszagID = ct.OrszagID)
                    LEFT OUTER JOIN CimUtca cu ON (cu.UtcaID = uc.UtcaID)
                    LEFT OUTER JOIN CimKozterJellege ckj ON ckj.KozJellegID = cu.JellegID
                    {0} ORDER BY UgyfelNev ASC,SzulIdo,AnyjaNeve,uc.Elsodleges DESC,uc.CimTipusID ASC", DBFuncs.getWhereFromSql(commandParam.CommandText));
                // Removing this condition from the reused filter keeps non-primary addresses in
                // the result.
                commandString = commandString.Replace(" AND uc.Elsodleges = 1", "");
                // Parameters go through ReportMaster.copyParam before use. When nothing is stored,
                // the method returns null and commandString stays empty, so getPrintText outputs
                // nothing.
                return ReportMaster.copyParam(commandParam.Parameters);
            }
            else
                return null;
        }
    }
}
