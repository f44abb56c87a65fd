/*
 * Typed data set for the CSV to ISO step, with one table, CsvIso. Each row carries a record's
 * text, whether 54x and 598 output is wanted, the two output file names and the record number. The
 * table is made and attached on first access. Typed rows come from the table's row factory, so the
 * casts to CsvIsoRow hold.
 */
using System;
using System.Data;

/// <summary>
/// The typed data set of the CSV to ISO conversions: table CsvIso, one row per CSV record.
/// </summary>
public partial class CsvIsoDS : DataSet
{
    private CsvIsoDataTable tableCsvIso;

    public CsvIsoDataTable CsvIso
    {
        get
        {
            // Created and added to Tables only on the first read; later reads return the same
            // table.
            if (tableCsvIso == null)
            {
                tableCsvIso = new CsvIsoDataTable();
                Tables.Add(tableCsvIso);
            }
            return tableCsvIso;
        }
    }

    public class CsvIsoDataTable : DataTable
    {
        internal CsvIsoDataTable() : base("CsvIso")
        {
            Columns.Add("Content", typeof(string));
            Columns.Add("Create54X", typeof(bool));
            Columns.Add("Create598", typeof(bool));
            Columns.Add("FileName54X", typeof(string));
            Columns.Add("FileName598", typeof(string));
            Columns.Add("RecordNo", typeof(int));
        }

        public CsvIsoRow this[int index]
        {
            get { return (CsvIsoRow)Rows[index]; }
        }

        /// <summary>
        /// The new row is detached; it joins the table only once it is added to Rows.
        /// </summary>
        public CsvIsoRow NewCsvIsoRow()
        {
            return (CsvIsoRow)NewRow();
        }

        /// <summary>
        /// Makes NewRow build a CsvIsoRow, which the casts in the indexer and NewCsvIsoRow rely on.
        /// </summary>
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return new CsvIsoRow(builder);
        }

        protected override Type GetRowType()
        {
            return typeof(CsvIsoRow);
        }
    }

    public class CsvIsoRow : DataRow
    {
        internal CsvIsoRow(DataRowBuilder builder) : base(builder)
        {
        }

        public string Content
        {
            // An unset field holds DBNull, which "as" turns into null and so into empty text; the
            // bool getters give false in that case.
            get { return this["Content"] as string ?? string.Empty; }
            set { this["Content"] = value; }
        }

        public bool Create54X
        {
            get { return this["Create54X"] is bool && (bool)this["Create54X"]; }
            set { this["Create54X"] = value; }
        }

        public bool Create598
        {
            get { return this["Create598"] is bool && (bool)this["Create598"]; }
            set { this["Create598"] = value; }
        }

        public string FileName54X
        {
            get { return this["FileName54X"] as string ?? string.Empty; }
            set { this["FileName54X"] = value; }
        }

        public string FileName598
        {
            get { return this["FileName598"] as string ?? string.Empty; }
            set { this["FileName598"] = value; }
        }

        public int RecordNo
        {
            // An unset (DBNull) record number reads as 0 instead of failing the cast.
            get { return this["RecordNo"] is int ? (int)this["RecordNo"] : 0; }
            set { this["RecordNo"] = value; }
        }
    }
}
