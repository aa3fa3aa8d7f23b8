using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using BelneDex;
using kozszolgalati.pages;
using Xunit;

namespace Enterprise.Tests.Site
{
    /// <summary>
    /// The rules of TempTables that need no database: a panel borrowed into the data panel and put back,
    /// controls filled from a row, a temp row made from a panel, and the SQL built from temp rows and panels.
    /// </summary>
    public class TempTablesTests
    {
        private static TextBoxDB Box(string field, string text = "", string table = "")
        {
            return new TextBoxDB { Field = field, Text = text, Table = table };
        }

        private static DropDownListDB List(string field, string table = "", string textField = null)
        {
            var list = new DropDownListDB { Field = field, Table = table, DataTextField = textField };
            list.Items.Add(new ListItem("", ""));
            list.Items.Add(new ListItem("Első", "1"));
            list.Items.Add(new ListItem("Második", "2"));
            return list;
        }

        [Fact]
        public void BorrowedControlsGoBackToTheirPlaces()
        {
            var from = new Panel();
            var before = new Literal();
            var inner = new Panel();
            var nev = Box("Nev", "Anna");
            inner.Controls.Add(nev);
            from.Controls.Add(before);
            from.Controls.Add(inner);
            var adatok = new Panel();

            TempTables.copyPanelToPanel(from, adatok, true, out List<Control> From, out List<Control> To);
            Assert.Same(adatok, nev.Parent);
            Assert.Single(To);

            nev.Text = "Béla";
            TempTables.removeControls(From, To, adatok, true);
            Assert.Same(inner, nev.Parent);
            Assert.Equal(0, inner.Controls.IndexOf(nev));
            Assert.Equal(1, inner.Controls.Count);
            Assert.Empty(adatok.Controls.Cast<Control>());
            Assert.Equal("Béla", nev.Text);
        }

        [Fact]
        public void WithoutKellMentesTheBorrowedValuesAreRestored()
        {
            var from = new Panel();
            var nev = Box("Nev", "Anna");
            var lista = List("TipusID");
            lista.SelectedValue = "2";
            from.Controls.Add(new Literal());
            from.Controls.Add(nev);
            from.Controls.Add(lista);
            var adatok = new Panel();
            adatok.Controls.Add(Box("ID"));

            // Without fields the direct children move, in their order, after what the target holds.
            TempTables.copyPanelToPanel(from, adatok, false, out List<Control> From, out List<Control> To);
            Assert.Equal(4, adatok.Controls.Count);
            Assert.Same(nev, adatok.Controls[2]);

            nev.Text = "Béla";
            lista.SelectedValue = "1";
            TempTables.removeControls(From, To, adatok, false);
            Assert.Equal(new Control[] { from.Controls[0], nev, lista }, from.Controls.Cast<Control>());
            Assert.Equal("Anna", nev.Text);
            Assert.Equal("2", lista.SelectedValue);
            Assert.Single(adatok.Controls.Cast<Control>());
        }

        [Fact]
        public void SetControlShowsAValueNoLongerListedAsInactiveOnlyWhenAsked()
        {
            var table = new DataTable();
            table.Columns.Add("TipusID", typeof(int));
            table.Columns.Add("Datum", typeof(DateTime));
            table.Columns.Add("Osszeg", typeof(decimal));
            DataRow row = table.Rows.Add(7, new DateTime(2024, 3, 5), 12000.5000m);

            var shown = List("TipusID");
            TempTables.setControl(null, row, "TipusID", shown, true);
            Assert.Equal("7", shown.SelectedValue);
            Assert.Equal(TempTables.NoneActiveItem, shown.SelectedItem.Text);

            var plain = List("TipusID");
            TempTables.setControl(null, row, "TipusID", plain, false);
            Assert.Equal(3, plain.Items.Count);
            Assert.Equal("", plain.SelectedValue);

            var datum = Box("Datum");
            var osszeg = Box("Osszeg");
            TempTables.setControl(null, row, "Datum", datum, true);
            TempTables.setControl(null, row, "Osszeg", osszeg, true);
            Assert.Equal("2024.03.05", datum.Text);
            Assert.Equal("12000.5", osszeg.Text.Replace(',', '.'));
        }

        private static DataTable TempTable()
        {
            var table = new DataTable();
            table.Columns.Add("ID", typeof(int));
            table.Columns.Add("Nev", typeof(string));
            table.Columns.Add("Datum", typeof(DateTime));
            table.Columns.Add("Osszeg", typeof(decimal));
            table.Columns.Add("TipusID", typeof(int));
            table.Columns.Add("TipusNev", typeof(string));
            table.Columns["ID"].AutoIncrement = true;
            table.Columns["ID"].AutoIncrementSeed = 5;
            table.ExtendedProperties["ID"] = "ID";
            return table;
        }

        [Fact]
        public void ANewTempRowTakesThePanelsValuesInTheColumnsTypes()
        {
            DataTable table = TempTable();
            var panel = new Panel();
            var div = new Panel();
            div.Controls.Add(Box("Datum", "2024.03.05"));
            panel.Controls.Add(Box("ID", "99"));
            panel.Controls.Add(Box("Nev", "O'Brien"));
            panel.Controls.Add(div);
            var tipus = List("TipusID", textField: "TipusNev");
            tipus.SelectedValue = "2";
            var extra = new Panel();
            extra.Controls.Add(Box("Osszeg", "1 234,5"));
            extra.Controls.Add(tipus);

            TempTables.TempTable_Add_NewRow(table, panel, extra);

            DataRow row = table.Rows[table.Rows.Count - 1];
            Assert.Equal(5, row["ID"]);
            Assert.Equal("O'Brien", row["Nev"]);
            Assert.Equal(new DateTime(2024, 3, 5), row["Datum"]);
            Assert.Equal(1234.5m, row["Osszeg"]);
            Assert.Equal(2, row["TipusID"]);
            Assert.Equal("Második", row["TipusNev"]);
        }

        [Fact]
        public void AnEmptyControlGivesNull()
        {
            DataTable table = TempTable();
            var panel = new Panel();
            panel.Controls.Add(Box("Datum", ""));
            panel.Controls.Add(List("TipusID", textField: "TipusNev"));
            TempTables.TempTable_Add_NewRow(table, panel);
            Assert.Equal(DBNull.Value, table.Rows[0]["Datum"]);
            Assert.Equal(DBNull.Value, table.Rows[0]["TipusID"]);
            Assert.Equal(DBNull.Value, table.Rows[0]["TipusNev"]);
        }

        [Fact]
        public void TheInsertsOfATableSkipDeletedRowsAndQuoteTheirValues()
        {
            DataTable table = TempTable();
            table.Rows.Add(null, "O'Brien", new DateTime(2024, 3, 5, 14, 30, 0), 1234.5m, null, "x");
            table.Rows.Add(null, "Törölt", null, 1m, 1, "y");
            table.AcceptChanges();
            table.Rows[1].Delete();

            string sql = TempTables.Dynamic_Insert_Gen_DataTable(table, "EllTmp", "Nev, Datum,Osszeg,TipusID");

            Assert.Equal("INSERT INTO EllTmp (Nev,Datum,Osszeg,TipusID) VALUES (N'O''Brien','2024-03-05T14:30:00.000',1234.5,NULL);", sql);
        }

        [Fact]
        public void SqlDataTakesOnlyTheControlsOfItsTableAsParameters()
        {
            var panel = new Panel();
            var inner = new Panel();
            inner.Controls.Add(Box("Nev", "Anna", "EllFelvetel"));
            inner.Controls.Add(Box("Megjegyzes", "", "EllFelvetel"));
            panel.Controls.Add(inner);
            panel.Controls.Add(Box("Mas", "x", "GyHivKerelemMain"));
            var tipus = List("TipusID", "EllFelvetel");
            tipus.SelectedValue = "1";
            panel.Controls.Add(tipus);

            TempTables.SqlData data = TempTables.SqlData.dataGenerateRecursive(panel, "EllFelvetel", null);

            Assert.Equal("INSERT INTO EllFelvetel (Nev,Megjegyzes,TipusID) VALUES (@Nev,@Megjegyzes,@TipusID);", data.getSQLInsert("EllFelvetel"));
            Assert.Equal(new object[] { "Anna", DBNull.Value, "1" }, data.Par.Select(p => p.Value));
        }

        [Fact]
        public void UnionRemoveAndUpdate()
        {
            var a = new Panel();
            a.Controls.Add(Box("Nev", "Anna", "T"));
            a.Controls.Add(Box("FelvetelID", "3", "T"));
            var b = new Panel();
            b.Controls.Add(Box("Nev", "Béla", "T"));
            b.Controls.Add(Box("Osszeg", "10", "T"));

            TempTables.SqlData data = TempTables.SqlData.dataGenerateRecursive(a, "T").union(TempTables.SqlData.dataGenerateRecursive(b, "T"));
            data.remove("FelvetelID");
            string sql = data.getSQLUpdate("T", "FelvetelID", "42");

            Assert.Equal("UPDATE T SET Nev=@Nev,Osszeg=@Osszeg WHERE FelvetelID=@T_FelvetelID;", sql);
            Assert.Equal(new[] { "@Nev=Anna", "@Osszeg=10", "@T_FelvetelID=42" }, data.Par.Select(p => p.ParameterName + "=" + p.Value));
        }
    }
}
