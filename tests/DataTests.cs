/*
 * Checks the data layer with no form open: entity saves and a rollback inside a transaction on the
 * context's own connection, change tracking between contexts, amounts written in Indian words, and
 * anonymous rows turned into a DataTable. Results are read back through fresh contexts, so a fact
 * only passes once the change has reached the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using DortalixBillingDataModel;
using Xunit;

namespace BriraVex.Tests
{
    public class DataTests
    {
        [Fact]
        public void SavesRunInTheContextTransactionAndATrackedChangeIsSaved()
        {
            Ui.Run(() =>
            {
                using (DortalixDbEntities db = new DortalixDbEntities())
                {
                    // The connection is opened by hand so that the transaction begun on it covers
                    // both SaveChanges calls below.
                    db.Connection.Open();
                    using (DbTransaction t = db.Connection.BeginTransaction())
                    {
                        tblQuotationMaster m = new tblQuotationMaster { QuotationNo = "Q-9", Status = "Open" };
                        db.tblQuotationMasters.AddObject(m);
                        db.SaveChanges();
                        // The first save reads back the master's generated key, and the detail row
                        // needs that key, so two saves are needed rather than one.
                        Assert.True(m.QuotationId > 0);
                        db.tblQuotationDetails.AddObject(new tblQuotationDetail { QuotationMasterId = m.QuotationId, Qty = 2 });
                        db.SaveChanges();
                        Assert.Equal(1, db.tblQuotationDetails.Count(d => d.QuotationMasterId == m.QuotationId));
                        // A separate context is outside the uncommitted transaction and must still
                        // see no quotation.
                        Assert.Empty(new DortalixDbEntities().tblQuotationMasters.ToList());
                        t.Commit();
                    }
                }
                DortalixDbEntities db2 = new DortalixDbEntities();
                tblQuotationMaster lSaved = db2.tblQuotationMasters.Single();
                // The same instance is returned, not only equal values: the context hands back the
                // object it already tracks, so SaveChanges writes the status change made on it.
                Assert.Same(lSaved, db2.tblQuotationMasters.Where(q => q.QuotationNo == "Q-9").First());
                lSaved.Status = "Invoiced";
                db2.SaveChanges();
                Assert.Equal("Invoiced", new DortalixDbEntities().tblQuotationMasters.Single().Status);
                // The detail saved inside the committed transaction survives, with its quantity as
                // decimal 2.
                Assert.Equal(2m, new DortalixDbEntities().tblQuotationDetails.Single().Qty);

                using (DortalixDbEntities db3 = new DortalixDbEntities())
                {
                    db3.Connection.Open();
                    DbTransaction t = db3.Connection.BeginTransaction();
                    db3.tblQuotationMasters.AddObject(new tblQuotationMaster { QuotationNo = "Q-10" });
                    db3.SaveChanges();
                    // The rollback drops Q-10, so the count stays at the one committed quotation.
                    t.Rollback();
                }
                Assert.Equal(1, new DortalixDbEntities().tblQuotationMasters.Count());
            });
        }

        [Fact]
        public void AmountsAreWrittenInIndianWords()
        {
            Assert.Equal("Rupees Zero Only", CommonFunction.NumberToWord(0));
            // The .5 is read as fifty paise and follows the rupee words.
            Assert.Equal("Rupees One Thousand Two Hundred Thirty Four and Fifty Paise Only", CommonFunction.NumberToWord(1234.5));
            // Indian grouping splits 12345678 as 1,23,45,678, which gives crore, then lakh, then
            // thousand, then the hundreds.
            Assert.Equal("Rupees One Crore Twenty Three Lakh Forty Five Thousand Six Hundred Seventy Eight Only", CommonFunction.NumberToWord(12345678));
            Assert.Equal("Rupees Ten Lakh Only", CommonFunction.NumberToWord(1000000));
        }

        [Fact]
        public void AdvanceBalanceRowsBecomeATableThatSums()
        {
            var lRows = new[] { new { ReceiptMasterId = 1, ReceiveAmount = (decimal?)600.5m }, new { ReceiptMasterId = 2, ReceiveAmount = (decimal?)null } }.ToList();
            DataTable lTable = EntityFunctionCode.EntityToDataTable(lRows);
            // The nullable decimal property becomes a plain decimal column and the null row holds
            // DBNull. Sum skips DBNull, which leaves 600.5.
            Assert.Equal(typeof(decimal), lTable.Columns["ReceiveAmount"].DataType);
            Assert.Equal(DBNull.Value, lTable.Rows[1]["ReceiveAmount"]);
            Assert.Equal(600.5m, Convert.ToDecimal(lTable.Compute("Sum(ReceiveAmount)", "")));
        }
    }
}
