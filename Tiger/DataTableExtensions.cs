using System;
using System.Collections.Generic;
using System.Data;

namespace Tiger
{
    public static class DataTableExtensions
    {
        /// <summary>
        /// Returns a view of the table's rows in the order the comparison gives (a stable sort).
        /// </summary>
        public static DataView ApplySort(DataTable table, Comparison<DataRow> comparison)
        {
            List<DataRow> rows = new List<DataRow>();
            foreach (DataRow row in table.Rows)
                rows.Add(row);

            // List.Sort is not stable: keep equal rows in their original order
            List<int> order = new List<int>();
            for (int i = 0; i < rows.Count; i++)
                order.Add(i);
            order.Sort(delegate (int a, int b)
            {
                int c = comparison(rows[a], rows[b]);
                return c != 0 ? c : a.CompareTo(b);
            });

            DataTable sorted = table.Clone();
            foreach (int i in order)
                sorted.ImportRow(rows[i]);
            return sorted.DefaultView;
        }
    }
}
