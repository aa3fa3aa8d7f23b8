using System;
using System.Collections.Generic;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc {
    public partial class PrintPage : System.Web.UI.Page {
        List<String> tmpList;
        protected void Page_Load(object sender, EventArgs e) {
            //A SESSION listwstringként keletkezett
            tmpList = (List<String>)Session[MasterControl.SESSION_PRINTPAGE];
            if (tmpList == null) {
                return;
            }
            // The last list element is the print header area. The list needs at least four
            // elements, or the indexing here and in getContent throws.
            Printing.InnerHtml = tmpList[tmpList.Count - 1];
            Contents.InnerHtml = getContent();
        }

        /// <summary>
        /// Layout of the session list: [0] header format string, [1] document, [2] stylesheet,
        /// [3..Count-2] content, [Count-1] printing part. The stylesheet is appended after the
        /// content.
        /// </summary>
        private string getContent() {
            System.Text.StringBuilder sb = new System.Text.StringBuilder("");
            //elso soban  a headernek  (0-as) van fenntartva   és  a Godertype-nak hasznalt divek is bele kerülnek
            sb.Append(string.Format(tmpList[0],""));
            //masodik soban az eletlap dokumentum es 
            sb.Append(tmpList[1]);
            //Tartalomhoz rakjuk
            for(int i = 3; i < tmpList.Count - 1; i++) {
                sb.Append(tmpList[i]);
            }
            //ez a stílus lap definició 
            sb.Append(tmpList[2]);
            return sb.ToString();
        }



        protected void tempPrint(object sender, System.Web.UI.ImageClickEventArgs e) {
        }

        protected void tempPrintCancel(object sender, System.Web.UI.ImageClickEventArgs e) {
            Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this.Page);
        }
    }
}
