using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace BriraVex
{
    /// <summary>
    /// Report inputs live in these static fields, so callers set them before ShowReports or
    /// CustomerOutStandingReport, and the values stay for later calls.
    /// </summary>
    public class CommonReports
    {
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
            // ShowDialog blocks until the dialog closes, and the load below runs however it was
            // closed.
            lreportform.ShowDialog();
            DortalixBillingDataModel.DortalixDbEntities lContext = new DortalixBillingDataModel.DortalixDbEntities();
            System.Data.Objects.ObjectSet<DortalixBillingDataModel.tblInvoiceMaster> abc = lContext.tblInvoiceMasters;
            // Loads every invoice row before converting to a DataTable.
            List<DortalixBillingDataModel.tblInvoiceMaster> lInvoiceMaster = abc.Select(c => c).ToList();
            ldtbl = lInvoiceMaster.EntityToDataTable();
            return ldtbl;
        }

        public static void LedgerStatementReport()
        {
            string lstrPrameters = "@Date_FromDate,@Date_ToDate,@Lkp_CustomerName";
            BriraVex.Forms.ReportsParametersForm lreportform = new BriraVex.Forms.ReportsParametersForm();
            lreportform.mParameterslist = lstrPrameters;
            lreportform.ShowDialog();
        }

        public static DataTable ShowReports()
        {
            DataTable ldtbl = new DataTable();
            try
            {
                // With no parameter list the dialog is skipped and lStrQuery runs unchanged.
                if (lStrParameters.Length > 0)
                {
                    BriraVex.Forms.ReportsParametersForm lreportform = new BriraVex.Forms.ReportsParametersForm();
                    lreportform.mParameterslist = lStrParameters;
                    lreportform.mQuerystring = lStrQuery;
                    lreportform.mConditionsString = lStrConditions;
                    lreportform.mPivotScript = lStrPivotScript;
                    lreportform.mIsPivot = lStrIsPivot;
                    lreportform.ShowDialog();
                }

                SqlCeCommand cmdItem = new SqlCeCommand(lStrQuery, CommonFunction.CommanSqlCeConnection);
                SqlCeDataAdapter da = new SqlCeDataAdapter(cmdItem);
                // Fill opens the shared connection if it is closed and closes it again afterwards.
                da.Fill(ldtbl);


            }
            catch (Exception eS)
            {
            }
            // Any error is swallowed, so an empty table may mean either no rows or a failed query.
            return ldtbl;
        }

        public static DataTable CustomerOutStandingReport()
        {
            // Always shows the dialog and passes no pivot settings. Query errors reach the caller.
            BriraVex.Forms.ReportsParametersForm lreportform = new BriraVex.Forms.ReportsParametersForm();
            lreportform.mParameterslist = lStrParameters;
            lreportform.mQuerystring = lStrQuery;
            lreportform.mConditionsString = lStrConditions;
            lreportform.ShowDialog();
            DataTable ldtbl = new DataTable();
            SqlCeCommand cmdItem = new SqlCeCommand(lStrQuery, CommonFunction.CommanSqlCeConnection);
            SqlCeDataAdapter da = new SqlCeDataAdapter(cmdItem);
            da.Fill(ldtbl);
            return ldtbl;
        }
    }

    
}
