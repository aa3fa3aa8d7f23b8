/*
 * Nested helper that describes one table entry for Atkoltoztetes: the constructor copies the key,
 * table name, field name, value, the other table name, the insert-only flag, old ID and the plus
 * settings into instance fields, and setAnotherField passes extra numeric and string field
 * name/value arrays on to two setters.
 */
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace kozszolgalati.pages.Common
{
    public partial class Atkoltoztetes : System.Web.UI.Page
    {

        public partial class KeyAndTableName
        {
            /// <summary>
            /// Numeric name/value arrays go to their setter first and string arrays second; each
            /// array reaches its setter unchanged.
            /// </summary>
            public void setAnotherField(string[] anotherFieldNum, string[] anotherFieldNumValue,
                string[] anotherFieldStr, string[] anotherFieldStrValue)
            {
                setAnotherFieldNum(anotherFieldNum, anotherFieldNumValue);
                setAnotherFieldStr(anotherFieldStr, anotherFieldStrValue);
            }

            public KeyAndTableName(string itemKey, string tableName, string value, string tableNameHun, bool onlyInsert, string fieldName, 
                string oldID, string showPlus, string plusWhere)
            {
                this.itemKey = itemKey;
                this.fieldName = fieldName;
                this.tableName = tableName;
                this.value = value;
                this.tableNameHun = tableNameHun;
                this.onlyInsert = onlyInsert;
                this.oldID = oldID;
                this.showPlus = showPlus;
                this.plusWhere = plusWhere;
            }
        }
    }
}
