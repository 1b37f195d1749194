// Stand-in for DevExpress.XtraReports.UI.XtraReport (DevExpress reporting, a commercial library
// that cannot be had here, and its report renderer cannot run here). A plain stand-in, not the
// real DevExpress code: the report is a text template file whose lines "@parameter Name" declare
// the parameters in order; every other line is report text, where {Name} is replaced by that
// parameter's value.
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using DevExpress.XtraReports.Parameters;

namespace DevExpress.XtraReports.UI
{
    public class XtraReport
    {
        private const string ParameterLine = "@parameter ";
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

        /// <summary>The template's text with each parameter's value put in.</summary>
        public string GetDocumentText()
        {
            string lStrText = string.Join(Environment.NewLine, mTextLines);
            foreach (Parameter lParameter in mParameters.mItems)
                lStrText = lStrText.Replace("{" + lParameter.Name + "}", Convert.ToString(lParameter.Value));
            return lStrText;
        }
    }
}
