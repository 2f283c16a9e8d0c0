// Stand-in for ADODB: ADO is COM, which does not exist here. The work is handed to
// System.Data.Odbc. A Recordset holds all of its rows, like a client-side static cursor.
// Only the members that CRSelEmp77, its example and its tests call are here.
using System.Data;
using System.Data.Odbc;

namespace ADODB
{
    public enum CommandTypeEnum { adCmdText = 1 }

    public enum DataTypeEnum { adVarChar = 200 }

    public enum ParameterDirectionEnum { adParamInput = 1 }

    public class Connection
    {
        internal OdbcConnection odbc;

        public void Open(string ConnectionString)
        {
            odbc = new OdbcConnection(ConnectionString);
            odbc.Open();
        }

        public Recordset Execute(string CommandText, out object RecordsAffected, int Options)
        {
            return Recordset.Run(new OdbcCommand(CommandText, odbc), out RecordsAffected);
        }

        public void Close()
        {
            odbc.Close();
        }
    }

    public class Recordset
    {
        private readonly DataTable rows = new DataTable();
        private int position;

        internal static Recordset Run(OdbcCommand command, out object recordsAffected)
        {
            var recordset = new Recordset();
            using (command)
            using (OdbcDataReader reader = command.ExecuteReader())
            {
                recordset.rows.Load(reader);
                recordsAffected = reader.RecordsAffected;
            }
            return recordset;
        }

        public bool EOF => position >= rows.Rows.Count;

        public void MoveNext() => position++;

        // DataTable looks names up without regard to case, and keeps NULL as DBNull.
        public Fields Fields => new Fields(rows.Rows[position]);

        // Lets go of the rows: a closed Recordset is at EOF and has no Fields.
        public void Close() => rows.Clear();
    }

    public class Fields
    {
        private readonly DataRow row;

        internal Fields(DataRow row) => this.row = row;

        public Field this[string Name] => new Field(row[Name]);
    }

    public class Field
    {
        internal Field(object value) => Value = value;

        public object Value { get; }
    }

    public class Parameter
    {
        internal OdbcParameter odbc;
    }

    public class Parameters
    {
        internal readonly System.Collections.Generic.List<Parameter> items = new System.Collections.Generic.List<Parameter>();

        public void Append(Parameter Object) => items.Add(Object);
    }

    public class Command
    {
        public Connection ActiveConnection { get; set; }

        public string CommandText { get; set; }

        public CommandTypeEnum CommandType { get; set; }

        public Parameters Parameters { get; } = new Parameters();

        public Parameter CreateParameter(string Name, DataTypeEnum Type, ParameterDirectionEnum Direction, int Size, object Value)
        {
            return new Parameter { odbc = new OdbcParameter(Name, OdbcType.VarChar, Size) { Direction = ParameterDirection.Input, Value = Value } };
        }

        // The driver takes the "?" placeholders as written.
        public Recordset Execute(out object RecordsAffected, ref object Parameters, int Options)
        {
            var command = new OdbcCommand(CommandText, ActiveConnection.odbc);
            foreach (Parameter parameter in this.Parameters.items)
            {
                command.Parameters.Add(parameter.odbc);
            }
            return Recordset.Run(command, out RecordsAffected);
        }
    }
}
