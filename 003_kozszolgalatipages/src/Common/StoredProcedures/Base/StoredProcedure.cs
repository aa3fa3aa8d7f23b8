using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace kozszolgalati.pages.Common.StoredProcedures.Base
{
    /// <summary>
    /// The SQL type of an output variable of a stored procedure.
    /// </summary>
    public class SQLType
    {
        public SqlDbType DbType { get; private set; }

        private SQLType(SqlDbType dbType)
        {
            DbType = dbType;
        }

        public static SQLType INT()
        {
            return new SQLType(SqlDbType.Int);
        }
    }

    /// <summary>
    /// A call of a stored procedure with its arguments in order: input values (given as values, or
    /// as texts where "null" stands for SQL NULL) and output variables. Exec runs it and gives one row
    /// with a column for each output variable (named without its '@'); ReturnValue holds the
    /// procedure's return value.
    /// </summary>
    public class StoredProcedure
    {
        private readonly string name;
        private readonly List<SqlParameter> arguments = new List<SqlParameter>();

        public int ReturnValue { get; private set; }

        public StoredProcedure(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Adds input values given as texts; "null" (in any case) stands for SQL NULL.
        /// </summary>
        public void addVariablesQ(params string[] values)
        {
            foreach (string value in values)
            {
                addVariable(value == null || value.Equals("null", StringComparison.OrdinalIgnoreCase) ? null : value);
            }
        }

        /// <summary>
        /// Adds one input value; null stands for SQL NULL.
        /// </summary>
        public void addVariable(object value)
        {
            SqlParameter parameter = new SqlParameter("@p" + arguments.Count, value ?? DBNull.Value);
            parameter.Direction = ParameterDirection.Input;
            arguments.Add(parameter);
        }

        /// <summary>
        /// Adds an output variable, named with its '@'.
        /// </summary>
        public void addOUTVariable(string name, SQLType type)
        {
            SqlParameter parameter = new SqlParameter(name.StartsWith("@") ? name : "@" + name, type.DbType);
            parameter.Direction = ParameterDirection.Output;
            arguments.Add(parameter);
        }

        /// <summary>
        /// Runs the procedure on a connection of its own to the current database.
        /// </summary>
        public DataRowCollection Exec()
        {
            using (SqlConnection con = new SqlConnection(global::Fuggvenyek.DBFuncs.ConnS_Func_Ret()))
            {
                con.Open();
                return Exec(con);
            }
        }

        /// <summary>
        /// Runs the procedure on the given connection (opened here when it is closed).
        /// </summary>
        public DataRowCollection Exec(SqlConnection con)
        {
            if (con.State != ConnectionState.Open)
                con.Open();

            SqlParameter returnValue = new SqlParameter("@ReturnValue", SqlDbType.Int) { Direction = ParameterDirection.Output };
            string commandText = string.Format("EXEC @ReturnValue = {0} {1}", name,
                string.Join(", ", arguments.Select(p => p.Direction == ParameterDirection.Output ? p.ParameterName + " OUTPUT" : p.ParameterName)));

            using (SqlCommand cmd = new SqlCommand(commandText, con))
            {
                cmd.Parameters.Add(returnValue);
                cmd.Parameters.AddRange(arguments.ToArray());
                try
                {
                    cmd.ExecuteNonQuery();
                }
                finally
                {
                    // A SqlParameter can belong to only one command: the call can be run again.
                    cmd.Parameters.Clear();
                }
            }

            ReturnValue = returnValue.Value == null || returnValue.Value == DBNull.Value ? 0 : Convert.ToInt32(returnValue.Value);

            DataTable result = new DataTable();
            List<SqlParameter> outputs = arguments.Where(p => p.Direction == ParameterDirection.Output).ToList();
            foreach (SqlParameter output in outputs)
                result.Columns.Add(output.ParameterName.TrimStart('@'), typeof(object));
            result.Rows.Add(outputs.Select(p => p.Value).ToArray());
            return result.Rows;
        }
    }
}
