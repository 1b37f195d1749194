/*
 * Maps the billing tables to Entity Framework through an ObjectContext and plain classes, with
 * [Key] marking each primary key. No class has navigation properties: a row refers to others only
 * through nullable int id columns, so related rows are found by matching ids by hand. Almost every
 * column is nullable and many flags are strings rather than bools, so readers must handle null and
 * compare flag text. Each form creates its own context, adds objects through one of the sets and
 * calls SaveChanges.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Data.Objects;

namespace DortalixBillingDataModel
{
    /// <summary>
    /// The billing data model: one ObjectSet per table of DortalixDb.
    /// </summary>
    public partial class DortalixDbEntities : ObjectContext
    {
        /// <summary>
        /// The first argument names a connection string looked up in the application configuration;
        /// the second is the default container name that entity set names resolve against.
        /// </summary>
        public DortalixDbEntities() : base("name=DortalixDbEntities", "DortalixDbEntities") { }

        /// <summary>
        /// Each read of a set property calls CreateObjectSet anew, and the set name must match the
        /// one in the model. Everything added through any set is tracked by this context until
        /// SaveChanges.
        /// </summary>
        public ObjectSet<tblQuotationMaster> tblQuotationMasters { get { return CreateObjectSet<tblQuotationMaster>("tblQuotationMasters"); } }
        public ObjectSet<tblQuotationDetail> tblQuotationDetails { get { return CreateObjectSet<tblQuotationDetail>("tblQuotationDetails"); } }
        public ObjectSet<tblQuotationTaxesSummary> tblQuotationTaxesSummaries { get { return CreateObjectSet<tblQuotationTaxesSummary>("tblQuotationTaxesSummaries"); } }
        public ObjectSet<tblInvoiceMaster> tblInvoiceMasters { get { return CreateObjectSet<tblInvoiceMaster>("tblInvoiceMasters"); } }
        public ObjectSet<tblInvoiceDetail> tblInvoiceDetails { get { return CreateObjectSet<tblInvoiceDetail>("tblInvoiceDetails"); } }
        public ObjectSet<tblInvoiceTaxesSummary> tblInvoiceTaxesSummaries { get { return CreateObjectSet<tblInvoiceTaxesSummary>("tblInvoiceTaxesSummaries"); } }
        public ObjectSet<tblReceiptMaster> tblReceiptMasters { get { return CreateObjectSet<tblReceiptMaster>("tblReceiptMasters"); } }
        public ObjectSet<tblReceiptDetail> tblReceiptDetails { get { return CreateObjectSet<tblReceiptDetail>("tblReceiptDetails"); } }
        public ObjectSet<ItemMst> ItemMsts { get { return CreateObjectSet<ItemMst>("ItemMsts"); } }
        public ObjectSet<TaxesMst> TaxesMsts { get { return CreateObjectSet<TaxesMst>("TaxesMsts"); } }
        public ObjectSet<TaxesGroupDetail> TaxesGroupDetails { get { return CreateObjectSet<TaxesGroupDetail>("TaxesGroupDetails"); } }
        public ObjectSet<CustomerMst> CustomerMsts { get { return CreateObjectSet<CustomerMst>("CustomerMsts"); } }
        public ObjectSet<SalesPersonMst> SalesPersonMsts { get { return CreateObjectSet<SalesPersonMst>("SalesPersonMsts"); } }
        public ObjectSet<SerialMst> SerialMsts { get { return CreateObjectSet<SerialMst>("SerialMsts"); } }
    }

    /// <summary>
    /// tblQuotationDetail and tblQuotationTaxesSummary rows carry a QuotationMasterId column but no
    /// reference object, so nothing here loads or deletes them together with this row.
    /// </summary>
    public class tblQuotationMaster
    {
        [Key] public int QuotationId { get; set; }
        public string QuotationNo { get; set; }
        public int? QuotationNumber { get; set; }
        public string SeriesMode { get; set; }
        public string Title { get; set; }
        public DateTime? Date { get; set; }
        public string Referance { get; set; }
        public int? CustomerId { get; set; }
        public int? SalePersonId { get; set; }
        public string CustomerNote { get; set; }
        public string TermsAndConditions { get; set; }
        /// <summary>
        /// These flags are strings, not bools, so they must be compared by exact text; note the
        /// mixed Is/is casing of the property names.
        /// </summary>
        public string IsCustomerNote { get; set; }
        public string IsTermsAndConditions { get; set; }
        public string isDiscountItemLevel { get; set; }
        public string isDiscountTotalLevel { get; set; }
        public string isDiscountBeforeTax { get; set; }
        public string isDiscountAfterTax { get; set; }
        /// <summary>
        /// Nullable: with C# lifted operators, a sum that includes a null BillAmount is null rather
        /// than the other term, so totals need an explicit default.
        /// </summary>
        public decimal? BillAmount { get; set; }
        public string Status { get; set; }
        public int? Ref_InvoiceId { get; set; }
        public int? UserId { get; set; }
        /// <summary>
        /// The entry date and time are kept in separate columns, the time as text.
        /// </summary>
        public DateTime? EntryDate { get; set; }
        public string EntryTime { get; set; }
    }

    /// <summary>
    /// Every numeric column is nullable, and nothing in this class ties the per-quantity columns to
    /// the totals, such as ItemAmount to ItemAmountPerQty times Qty; code writing a row must keep
    /// them consistent.
    /// </summary>
    public class tblQuotationDetail
    {
        [Key] public int QuotationDetailId { get; set; }
        public int? QuotationMasterId { get; set; }
        public DateTime? Date { get; set; }
        public int? SrNo { get; set; }
        public int? ItemId { get; set; }
        public string Description { get; set; }
        public decimal? Qty { get; set; }
        public decimal? Rate { get; set; }
        public string Unit { get; set; }
        public decimal? BeforeTaxDiscountPer { get; set; }
        public decimal? BeforeTaxDiscountAmount { get; set; }
        public int? TaxId { get; set; }
        public decimal? AfterTaxDiscountPer { get; set; }
        public decimal? AfterTaxDiscountAmount { get; set; }
        /// <summary>
        /// A string flag, of the same kind as ItemMst.PriceIncludeTax, which ItemEntry writes as
        /// "1" or "0".
        /// </summary>
        public string IsAmountIncludeTax { get; set; }
        public decimal? ItemAmount { get; set; }
        public decimal? TaxableAmount { get; set; }
        public decimal? BeforeTaxDiscountAmountPerQty { get; set; }
        public decimal? ItemAmountPerQty { get; set; }
        public decimal? TaxableAmountPerQty { get; set; }
    }

    public class tblQuotationTaxesSummary
    {
        [Key] public int QuotationTaxesSummaryId { get; set; }
        public int? QuotationMasterId { get; set; }
        public int? TaxSummarySrNo { get; set; }
        public string FieldName { get; set; }
        /// <summary>
        /// FieldPer is text while FieldAmount is a decimal, so a percent read from here must be
        /// parsed before any arithmetic.
        /// </summary>
        public string FieldPer { get; set; }
        public decimal? FieldAmount { get; set; }
        public string FieldCode { get; set; }
    }

    public class tblInvoiceMaster
    {
        [Key] public int InvoiceId { get; set; }
        public string InvoiceNo { get; set; }
        public int? InvoiceNumber { get; set; }
        public string SeriesMode { get; set; }
        public string InvoiceType { get; set; }
        public int? BookId { get; set; }
        public string BookName { get; set; }
        public string Title { get; set; }
        public DateTime? Date { get; set; }
        public int? DueDays { get; set; }
        public DateTime? DueDate { get; set; }
        public string Referance { get; set; }
        public int? CustomerId { get; set; }
        public string CustomerName { get; set; }
        public string CustomerAddress { get; set; }
        public string CustomerContactNo { get; set; }
        public int? SalePersonId { get; set; }
        public string CustomerNote { get; set; }
        public string TermsAndConditions { get; set; }
        public string IsCustomerNote { get; set; }
        public string IsTermsAndConditions { get; set; }
        public string isDiscountItemLevel { get; set; }
        public string isDiscountTotalLevel { get; set; }
        public string isDiscountBeforeTax { get; set; }
        public string isDiscountAfterTax { get; set; }
        /// <summary>
        /// BillAmount, ReceivedAmount and DueAmount are stored separately; nothing here derives one
        /// from the others, so code changing one must update the rest.
        /// </summary>
        public decimal? BillAmount { get; set; }
        public decimal? ReceivedAmount { get; set; }
        public decimal? DueAmount { get; set; }
        public string ReceiveStatus { get; set; }
        public int? ReceiptId { get; set; }
        public int? Ref_QuotationId { get; set; }
        public int? UserId { get; set; }
        public DateTime? EntryDate { get; set; }
        public string EntryTime { get; set; }
    }

    /// <summary>
    /// Has the same columns as tblQuotationDetail apart from the key and master id names, so values
    /// map between the two one to one.
    /// </summary>
    public class tblInvoiceDetail
    {
        [Key] public int InvoiceDetailId { get; set; }
        public int? InvoiceMasterId { get; set; }
        public DateTime? Date { get; set; }
        public int? SrNo { get; set; }
        public int? ItemId { get; set; }
        public string Description { get; set; }
        public decimal? Qty { get; set; }
        public decimal? Rate { get; set; }
        public string Unit { get; set; }
        public decimal? BeforeTaxDiscountPer { get; set; }
        public decimal? BeforeTaxDiscountAmount { get; set; }
        public int? TaxId { get; set; }
        public decimal? AfterTaxDiscountPer { get; set; }
        public decimal? AfterTaxDiscountAmount { get; set; }
        public string IsAmountIncludeTax { get; set; }
        public decimal? ItemAmount { get; set; }
        public decimal? TaxableAmount { get; set; }
        public decimal? BeforeTaxDiscountAmountPerQty { get; set; }
        public decimal? ItemAmountPerQty { get; set; }
        public decimal? TaxableAmountPerQty { get; set; }
    }

    /// <summary>
    /// Same shape as tblQuotationTaxesSummary, with InvoiceMasterId in place of QuotationMasterId.
    /// </summary>
    public class tblInvoiceTaxesSummary
    {
        [Key] public int InvoiceTaxesSummaryId { get; set; }
        public int? InvoiceMasterId { get; set; }
        public int? TaxSummarySrNo { get; set; }
        public string FieldName { get; set; }
        public string FieldPer { get; set; }
        public decimal? FieldAmount { get; set; }
        public string FieldCode { get; set; }
    }

    /// <summary>
    /// ReceiptNumber is a nullable int with no text counterpart, unlike the quotation and invoice
    /// headers.
    /// </summary>
    public class tblReceiptMaster
    {
        [Key] public int ReceiptId { get; set; }
        public int? ReceiptNumber { get; set; }
        public int? CustomerId { get; set; }
        public int? ReceiveById { get; set; }
        public DateTime? ReceiveDate { get; set; }
        public decimal? Amount { get; set; }
        /// <summary>
        /// Amount, ReceivedAmount and ExcessAmount are three stored values; none is computed from
        /// the others in this class.
        /// </summary>
        public decimal? ReceivedAmount { get; set; }
        public decimal? ExcessAmount { get; set; }
        public string ReferenceNo { get; set; }
        public string Remarks { get; set; }
        public string Notes { get; set; }
        public string EntryModule { get; set; }
        public string EntryModuleMode { get; set; }
        public int? UserId { get; set; }
        public DateTime? EntryDate { get; set; }
        public string EntryTime { get; set; }
    }

    public class tblReceiptDetail
    {
        [Key] public int ReceiptDetailId { get; set; }
        public int? ReceiptMasterId { get; set; }
        /// <summary>
        /// The only non-nullable SrNo in the model: a row saved without setting it stores 0 rather
        /// than null.
        /// </summary>
        public int SrNo { get; set; }
        public int? InvoiceId { get; set; }
        public string InvoiceNo { get; set; }
        public DateTime? InvoiceDate { get; set; }
        public decimal? BillAmount { get; set; }
        public decimal? ReceivedAmount { get; set; }
        public decimal? DueAmount { get; set; }
        public decimal? ReceiveAmount { get; set; }
        public decimal? DiscountAmount { get; set; }
        public decimal? BalanceAmount { get; set; }
        public string EntryModule { get; set; }
        public string EntryModuleMode { get; set; }
    }

    /// <summary>
    /// Rows are added by ItemEntry, which stores Price as 0 when left blank, TaxId as null when no
    /// tax is chosen, and PriceIncludeTax as "1" or "0".
    /// </summary>
    public class ItemMst
    {
        [Key] public int ItemId { get; set; }
        public string ItemName { get; set; }
        public decimal? Price { get; set; }
        public string Unit { get; set; }
        public int? TaxId { get; set; }
        public string ItemDescription { get; set; }
        public string PriceIncludeTax { get; set; }
    }

    /// <summary>
    /// TaxesMst and TaxesGroupDetail both carry a MainTaxId; the relation between them lives only
    /// in those id values.
    /// </summary>
    public class TaxesMst
    {
        [Key] public int TaxId { get; set; }
        public string TaxName { get; set; }
        public decimal? TaxPer { get; set; }
        public int? MainTaxId { get; set; }
    }

    public class TaxesGroupDetail
    {
        [Key] public int TaxesGroupDetailId { get; set; }
        public int? MainTaxId { get; set; }
        public int? ReferenceTaxId { get; set; }
        public int? SrNo { get; set; }
    }

    /// <summary>
    /// Rows are added by CustomerEntry with trimmed text, so Address and ContactNo are empty
    /// strings rather than null when left blank.
    /// </summary>
    public class CustomerMst
    {
        [Key] public int CustomerId { get; set; }
        public string CustomerName { get; set; }
        public string Address { get; set; }
        public string ContactNo { get; set; }
    }

    public class SalesPersonMst
    {
        /// <summary>
        /// The key is SalesPersonId while the headers spell their column SalePersonId, so any match
        /// must pair the two names.
        /// </summary>
        [Key] public int SalesPersonId { get; set; }
        public string SalesPersonName { get; set; }
        public string ContactNo { get; set; }
    }

    /// <summary>
    /// Number is stored as text, and IsActive and IsDefault as nullable ints rather than bools, so
    /// they are compared by value.
    /// </summary>
    public class SerialMst
    {
        [Key] public int SerialId { get; set; }
        public string TransactionName { get; set; }
        public string TransactionMode { get; set; }
        public string NumberMode { get; set; }
        public string Prefix { get; set; }
        public string Number { get; set; }
        public string CustomBookTitle { get; set; }
        public int? IsActive { get; set; }
        public int? IsDefault { get; set; }
    }
}
