/*
 * Builds the data tables behind the reports. Each report method hands a ReportsParametersForm
 * dialog a comma-separated parameter list, and usually a query. It shows the dialog modally, then
 * either queries the database or returns an empty table. SaleRegisterReport filters loaded
 * invoices in memory, reading the dialog's choices back from the ReportParameter table through
 * GetReportParameter. The other reports fill the table from the text in the shared lStrQuery
 * field, over the shared CommanSqlCeConnection. The static string fields are shared by all
 * callers, so ShowReports and CustomerOutStandingReport use whatever values were set last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace BriraVex
{
    public class CommonReports
    {
        /// <summary>
        /// Comma-separated parameter names, in the same form as the report methods' own lists; an
        /// empty value makes ShowReports skip the dialog.
        /// </summary>
        public static string lStrParameters = string.Empty;
        public static string lStrQuery = string.Empty;
        public static string lStrConditions = string.Empty;
        public static string lStrIsPivot = string.Empty;
        public static string lStrPivotScript = string.Empty;

        public static DataTable SaleRegisterReport()
        {
            DataTable ldtbl = new DataTable();
            string lstrPrameters = "@Date_FromDate,@Date_ToDate,@Lkp_CustomerName,@Lkp_BookName";
            BriraVex.Forms.ReportsParametersForm lreportform = new BriraVex.Forms.ReportsParametersForm();
            lreportform.mParameterslist = lstrPrameters;
            // ShowDialog blocks until the dialog closes; after Cancel the report has no rows.
            lreportform.ShowDialog();
            lreportform.Dispose();
            if (lreportform.DialogResult != DialogResult.OK) return ldtbl;
            DortalixBillingDataModel.DortalixDbEntities lContext = new DortalixBillingDataModel.DortalixDbEntities();
            // Loads every invoice row; only those of the chosen days (both whole), customer and book
            // are converted to a DataTable, an empty customer or book meaning all.
            List<DortalixBillingDataModel.tblInvoiceMaster> lInvoiceMaster = lContext.tblInvoiceMasters.ToList();
            lContext.Dispose();
            DateTime ldFromDate = Convert.ToDateTime(GetReportParameter("@Date_FromDate"));
            DateTime ldToDate = Convert.ToDateTime(GetReportParameter("@Date_ToDate"));
            string lStrCustomer = GetReportParameter("@Lkp_CustomerName");
            string lStrBook = GetReportParameter("@Lkp_BookName");
            // Example: from day 1 to day 3, an invoice dated day 3 at 18:00 stays, since only its
            // date part is compared. A non-empty customer or book must match exactly, case
            // included.
            lInvoiceMaster.RemoveAll(c => c.Date == null || c.Date.Value.Date < ldFromDate || c.Date.Value.Date > ldToDate
                || (lStrCustomer != "" && c.CustomerName != lStrCustomer) || (lStrBook != "" && c.BookName != lStrBook));
            ldtbl = lInvoiceMaster.EntityToDataTable();
            return ldtbl;
        }

        /// <summary>The value the parameters dialog stored for a parameter.</summary>
        private static string GetReportParameter(string pStrName)
        {
            // The shared connection must be closed on entry, since it is opened here. The finally
            // block closes it even when the query throws, so the next call can open it again.
            using (SqlCeCommand cmd = new SqlCeCommand("SELECT Value FROM ReportParameter WHERE Name = @Name", CommonFunction.CommanSqlCeConnection))
            {
                cmd.Parameters.AddWithValue("@Name", pStrName);
                CommonFunction.CommanSqlCeConnection.Open();
                try
                {
                    // No matching row gives null and a stored null gives DBNull; both convert to
                    // an empty string, which the sale register reads as all customers or all
                    // books.
                    return Convert.ToString(cmd.ExecuteScalar());
                }
                finally
                {
                    CommonFunction.CommanSqlCeConnection.Close();
                }
            }
        }

        // The chosen customer's invoices (debit) and the receipt lines paying them (credit), in date order.
        private const string LedgerStatementQuery =
            "SELECT * FROM (SELECT Date, 'Invoice' AS Particulars, InvoiceNo AS No, BillAmount AS Debit, 0 AS Credit FROM tblInvoiceMaster " +
            "WHERE CustomerName = @Lkp_CustomerName UNION ALL " +
            "SELECT r.ReceiveDate, 'Receipt', CAST(r.ReceiptNumber AS TEXT), 0, d.ReceiveAmount FROM tblReceiptDetail d " +
            "JOIN tblReceiptMaster r ON r.ReceiptId = d.ReceiptMasterId JOIN tblInvoiceMaster i ON i.InvoiceId = d.InvoiceId " +
            "WHERE i.CustomerName = @Lkp_CustomerName) WHERE date(Date) BETWEEN @Date_FromDate AND @Date_ToDate ORDER BY Date, Particulars";

        /// <summary>
        /// Returns rows only after OK. The dialog receives the ledger query, but the rows come from
        /// whatever text the shared lStrQuery holds when the dialog closes. In the query, rows with
        /// the same date sort Invoice before Receipt, and BETWEEN includes both bounds.
        /// </summary>
        public static DataTable LedgerStatementReport()
        {
            string lstrPrameters = "@Date_FromDate,@Date_ToDate,@Lkp_CustomerName";
            BriraVex.Forms.ReportsParametersForm lreportform = new BriraVex.Forms.ReportsParametersForm();
            lreportform.mParameterslist = lstrPrameters;
            lreportform.mQuerystring = LedgerStatementQuery;
            lreportform.ShowDialog();
            lreportform.Dispose();
            DataTable ldtbl = new DataTable();
            if (lreportform.DialogResult == DialogResult.OK)
                new SqlCeDataAdapter(new SqlCeCommand(lStrQuery, CommonFunction.CommanSqlCeConnection)).Fill(ldtbl);
            return ldtbl;
        }

        /// <summary>
        /// Runs the shared lStrQuery. With an empty lStrParameters it runs without a dialog;
        /// otherwise it runs after the dialog closes, whether by OK or Cancel, with all five shared
        /// settings passed to the dialog.
        /// </summary>
        public static DataTable ShowReports()
        {
            DataTable ldtbl = new DataTable();
            try
            {
                if (lStrParameters.Length > 0)
                {
                    BriraVex.Forms.ReportsParametersForm lreportform = new BriraVex.Forms.ReportsParametersForm();
                    lreportform.mParameterslist = lStrParameters;
                    lreportform.mQuerystring = lStrQuery;
                    lreportform.mConditionsString = lStrConditions;
                    lreportform.mPivotScript = lStrPivotScript;
                    lreportform.mIsPivot = lStrIsPivot;
                    lreportform.ShowDialog();
                    lreportform.Dispose();
                }

                SqlCeCommand cmdItem = new SqlCeCommand(lStrQuery, CommonFunction.CommanSqlCeConnection);
                SqlCeDataAdapter da = new SqlCeDataAdapter(cmdItem);
                da.Fill(ldtbl);


            }
            catch (Exception eS)
            {
                MessageBox.Show(eS.Message);
            }
            // A failed query is shown to the user, and the table stays empty.
            return ldtbl;
        }

        public static DataTable CustomerOutStandingReport()
        {
            // Always shows the dialog and passes no pivot settings; the query, its parameters read
            // back from the dialog's values, runs after OK only. Query errors reach the caller.
            BriraVex.Forms.ReportsParametersForm lreportform = new BriraVex.Forms.ReportsParametersForm();
            lreportform.mParameterslist = lStrParameters;
            lreportform.mQuerystring = lStrQuery;
            lreportform.mConditionsString = lStrConditions;
            lreportform.ShowDialog();
            lreportform.Dispose();
            DataTable ldtbl = new DataTable();
            if (lreportform.DialogResult != DialogResult.OK) return ldtbl;
            SqlCeCommand cmdItem = new SqlCeCommand(lStrQuery, CommonFunction.CommanSqlCeConnection);
            SqlCeDataAdapter da = new SqlCeDataAdapter(cmdItem);
            da.Fill(ldtbl);
            return ldtbl;
        }
    }

    
}
