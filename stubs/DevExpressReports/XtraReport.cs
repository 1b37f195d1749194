// Stand-in for DevExpress.XtraReports.UI.XtraReport (DevExpress reporting, a commercial library
// that cannot be had here, and its report renderer cannot run here). A plain stand-in, not the
// real DevExpress code: the report is a text template file. Lines "@parameter Name" declare the
// parameters in order. Its data part, as a real layout carries its own data source: "@connection
// Name" names a connection string of the config file; "@header SQL" and "@detail SQL" are queries
// run through SqlCe, where @Name passes that parameter's value as an SQL parameter. Every other line
// is report text: the header query's first row fills {Column} in the lines after it, each row of a
// detail query gives one copy of the line that follows that query with the row's {Column} filled
// in, and {Name} is replaced by that parameter's value.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing.Printing;
using System.IO;
using DevExpress.XtraReports.Parameters;

namespace DevExpress.XtraReports.UI
{
    public class XtraReport
    {
        private const string ParameterLine = "@parameter ";
        private const string ConnectionLine = "@connection ";
        private const string HeaderLine = "@header ";
        private const string DetailLine = "@detail ";
        private string mStrConnectionName;
        private readonly ParameterCollection mParameters = new ParameterCollection();
        private readonly List<string> mTextLines = new List<string>();

        public XtraReport()
        {
            PaperKind = PaperKind.Letter;
        }

        /// <summary>Reads a template file (the layout state of the real one has no meaning here).</summary>
        public static XtraReport FromFile(string path, bool loadState)
        {
            XtraReport lReport = new XtraReport();
            foreach (string lStrLine in File.ReadAllLines(path))
            {
                if (lStrLine.StartsWith(ParameterLine, StringComparison.Ordinal))
                    lReport.mParameters.Add(new Parameter { Name = lStrLine.Substring(ParameterLine.Length).Trim() });
                else if (lStrLine.StartsWith(ConnectionLine, StringComparison.Ordinal))
                    lReport.mStrConnectionName = lStrLine.Substring(ConnectionLine.Length).Trim();
                else
                    lReport.mTextLines.Add(lStrLine);
            }
            return lReport;
        }

        public ParameterCollection Parameters
        {
            get { return mParameters; }
        }

        public PaperKind PaperKind { get; set; }

        public bool Landscape { get; set; }

        /// <summary>The template's text with its queries' rows and each parameter's value put in.</summary>
        public string GetDocumentText()
        {
            List<string> lLines = new List<string>();
            DataRow ldHeader = null;
            for (int i = 0; i < mTextLines.Count; i++)
            {
                if (mTextLines[i].StartsWith(HeaderLine, StringComparison.Ordinal))
                {
                    DataTable ldTable = Query(mTextLines[i].Substring(HeaderLine.Length));
                    ldHeader = ldTable.Rows.Count > 0 ? ldTable.Rows[0] : null;
                }
                else if (mTextLines[i].StartsWith(DetailLine, StringComparison.Ordinal))
                {
                    DataTable ldTable = Query(mTextLines[i].Substring(DetailLine.Length));
                    i++;
                    foreach (DataRow ldRow in ldTable.Rows)
                        lLines.Add(Fill(mTextLines[i], ldRow));
                }
                else
                    lLines.Add(Fill(mTextLines[i], ldHeader));
            }
            string lStrText = string.Join(Environment.NewLine, lLines);
            foreach (Parameter lParameter in mParameters.mItems)
                lStrText = lStrText.Replace("{" + lParameter.Name + "}", Convert.ToString(lParameter.Value));
            return lStrText;
        }

        /// <summary>The rows of a template query, the parameters' values passed as SQL parameters.</summary>
        private DataTable Query(string pStrSql)
        {
            DataTable ldTable = new DataTable();
            using (SqlCeConnection ldConnection = new SqlCeConnection(ConfigurationManager.ConnectionStrings[mStrConnectionName].ConnectionString))
            using (SqlCeCommand ldCommand = new SqlCeCommand(pStrSql, ldConnection))
            {
                foreach (Parameter lParameter in mParameters.mItems)
                    ldCommand.Parameters.AddWithValue("@" + lParameter.Name, lParameter.Value);
                new SqlCeDataAdapter(ldCommand).Fill(ldTable);
            }
            return ldTable;
        }

        /// <summary>The line with each {Column} of the row put in; no row leaves it as it is.</summary>
        private static string Fill(string pStrLine, DataRow pRow)
        {
            if (pRow != null)
                foreach (DataColumn ldColumn in pRow.Table.Columns)
                    pStrLine = pStrLine.Replace("{" + ldColumn.ColumnName + "}", Convert.ToString(pRow[ldColumn]));
            return pStrLine;
        }
    }
}
