using System;
using System.Configuration;
using System.Data.SqlServerCe;
using System.Drawing.Printing;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;
using DortalixBillingDataModel;

namespace BriraVex
{
    /// <summary>
    /// Helpers shared by the forms and the reports: the shared database connection, the lookup
    /// fillers, application settings, report page setup, amount in words and the default printer.
    /// </summary>
    public class CommonFunction
    {
        #region "Variable Declaration"

        /// <summary>The shared connection to the program's database (connection string
        /// "DortalixDbEntities" of the config file).</summary>
        public static SqlCeConnection CommanSqlCeConnection = new SqlCeConnection(ConfigurationManager.ConnectionStrings["DortalixDbEntities"].ConnectionString);

        private static readonly string[] mStrUnits = { "Zero", "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine", "Ten",
            "Eleven", "Twelve", "Thirteen", "Fourteen", "Fifteen", "Sixteen", "Seventeen", "Eighteen", "Nineteen" };

        private static readonly string[] mStrTens = { "", "", "Twenty", "Thirty", "Forty", "Fifty", "Sixty", "Seventy", "Eighty", "Ninety" };

        #endregion

        #region "Fill Lookups"

        // Each filler reads the rows through a fresh context, so a record just added in a dialog
        // is in the list at once.

        public void FunFillSearchLookUpEditFromCustomerEntityObject(SearchLookUpEdit pSled)
        {
            DortalixDbEntities ldb = new DortalixDbEntities();
            var lList = ldb.CustomerMsts.Select(c => new { c.CustomerId, c.CustomerName }).ToList();
            pSled.Properties.ValueMember = "CustomerId";
            pSled.Properties.DisplayMember = "CustomerName";
            pSled.Properties.DataSource = lList;
        }

        public void FunFillSearchLookUpEditFromSalesPersonEntityObject(SearchLookUpEdit pSled)
        {
            DortalixDbEntities ldb = new DortalixDbEntities();
            var lList = ldb.SalesPersonMsts.Select(c => new { c.SalesPersonId, c.SalesPersonName }).ToList();
            pSled.Properties.ValueMember = "SalesPersonId";
            pSled.Properties.DisplayMember = "SalesPersonName";
            pSled.Properties.DataSource = lList;
        }

        public void FunFillSearchLookUpEditFromItemMstEntityObject(SearchLookUpEdit pSled)
        {
            DortalixDbEntities ldb = new DortalixDbEntities();
            var lList = ldb.ItemMsts.Select(c => new { c.ItemId, c.ItemName }).ToList();
            pSled.Properties.ValueMember = "ItemId";
            pSled.Properties.DisplayMember = "ItemName";
            pSled.Properties.DataSource = lList;
        }

        public void FunFillLookUpEditFromTaxMstEntityObject(LookUpEdit pLed)
        {
            DortalixDbEntities ldb = new DortalixDbEntities();
            var lList = ldb.TaxesMsts.Select(c => new { c.TaxId, c.TaxName }).ToList();
            pLed.Properties.ValueMember = "TaxId";
            pLed.Properties.DisplayMember = "TaxName";
            pLed.Properties.DataSource = lList;
        }

        #endregion

        #region "Settings"

        /// <summary>The stored SettingValue of the setting with this code, or "" when there is none.</summary>
        public string GetApplicationSettingsCodeValue(string pStrCode)
        {
            using (SqlCeCommand lCmd = new SqlCeCommand("SELECT SettingValue FROM ApplicationSettings WHERE SettingCode = @SettingCode", CommanSqlCeConnection))
            {
                lCmd.Parameters.AddWithValue("@SettingCode", pStrCode);
                CommanSqlCeConnection.Open();
                try
                {
                    return Convert.ToString(lCmd.ExecuteScalar());
                }
                finally
                {
                    CommanSqlCeConnection.Close();
                }
            }
        }

        #endregion

        #region "Reports"

        /// <summary>Sets the paper from its name (e.g. "A4", "Letter") and landscape when the
        /// orientation is "Landscape".</summary>
        public void XtraReportPageSizeAndOrientationSet(XtraReport pReport, string pStrPageSize, string pStrOrientation)
        {
            PaperKind lPaperKind;
            if (Enum.TryParse(pStrPageSize, true, out lPaperKind))
                pReport.PaperKind = lPaperKind;
            pReport.Landscape = string.Equals(pStrOrientation, "Landscape", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The amount in words, in rupees and paise with Indian grouping, e.g.
        /// "Rupees One Thousand Two Hundred Thirty Four and Fifty Paise Only".</summary>
        public static string NumberToWord(double pAmount)
        {
            decimal ldAmount = Math.Round((decimal)pAmount, 2, MidpointRounding.AwayFromZero);
            long lRupees = (long)Math.Truncate(ldAmount);
            int lPaise = (int)((ldAmount - lRupees) * 100);

            string lStrWords = "Rupees " + RupeesToWord(lRupees);
            if (lPaise > 0)
                lStrWords += " and " + RupeesToWord(lPaise) + " Paise";
            return lStrWords + " Only";
        }

        /// <summary>A whole number in words: crore, lakh, thousand, hundred.</summary>
        private static string RupeesToWord(long pNumber)
        {
            if (pNumber < 20)
                return mStrUnits[pNumber];
            if (pNumber < 100)
                return mStrTens[pNumber / 10] + (pNumber % 10 > 0 ? " " + mStrUnits[pNumber % 10] : "");
            if (pNumber < 1000)
                return JoinWord(RupeesToWord(pNumber / 100) + " Hundred", pNumber % 100);
            if (pNumber < 100000)
                return JoinWord(RupeesToWord(pNumber / 1000) + " Thousand", pNumber % 1000);
            if (pNumber < 10000000)
                return JoinWord(RupeesToWord(pNumber / 100000) + " Lakh", pNumber % 100000);
            return JoinWord(RupeesToWord(pNumber / 10000000) + " Crore", pNumber % 10000000);
        }

        private static string JoinWord(string pStrHigh, long pRest)
        {
            return pRest > 0 ? pStrHigh + " " + RupeesToWord(pRest) : pStrHigh;
        }

        /// <summary>The default printer's name, or "" when there is none.</summary>
        public static string GetDefaultPrinter()
        {
            PrinterSettings lSettings = new PrinterSettings();
            return lSettings.IsValid ? lSettings.PrinterName : "";
        }

        #endregion
    }
}
