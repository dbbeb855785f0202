/*
 * Builds an empty DataTable schema with integer id, integer pid and string name columns, creating
 * a fresh table on each call.
 */
using System;
using System.Data;

namespace DortaRo
{
    partial class zendazoAddressFormat
    {
        private static DataTable genStruct()
        {
            DataTable newTable = new DataTable();

            DataColumn newCol = new DataColumn("id", typeof(Int32));
            newTable.Columns.Add(newCol);
            // The variable is reassigned to a new DataColumn each time, because one column object
            // can belong to only one table.
            newCol = new DataColumn("pid", typeof(Int32));
            newTable.Columns.Add(newCol);
            newCol = new DataColumn("name", typeof(string));
            newTable.Columns.Add(newCol);
            return newTable;
        }
    }
}
