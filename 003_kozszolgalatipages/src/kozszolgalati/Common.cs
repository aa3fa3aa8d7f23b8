/*
 * Holds shared data types: integer codes for column kinds, and a read-only record naming a table,
 * its primary-key column and value, plus a list of field names. The two types do not reference
 * each other. The record is filled once by its constructor and then read only through its getters.
 */
using System;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Security.Cryptography;
using System.Web;
using System.Web.UI.WebControls;
using System.IO.Compression;

namespace kozszolgalati
{
    public static class ColumnTypes
    {
        public static int DateTime = 3;
        public static int Int = 4;
        public static int Money = 5;
        public static int StringNullable = 1; // nullázható string
        public static int StringNotNullable = 60; // nem nullázható string
    }

    public class UpdatedTableData
    {
        private int primaryID;
        private string tableName;
        private string primaryIDName;
        private string[] fields;

        public int PrimaryID
        {
            get { return primaryID; }
        }

        public string TableName
        {
            get { return tableName; }
        }

        public string PrimaryIDName
        {
            get { return primaryIDName; }
        }

        public string[] Fields
        {
            get { return fields; }
        }

        /// <summary>
        /// Keeps the Fields array reference as passed, so later changes the caller makes to that
        /// array show through the Fields property.
        /// </summary>
        public UpdatedTableData(int PrimaryID, string TableName, string PrimaryIDName, string[] Fields)
        {
            primaryID = PrimaryID;
            tableName = TableName;
            primaryIDName = PrimaryIDName;
            fields = Fields;
        }
    }
}
