-- DortalixDb schema for SQLite (the SQL Server Compact stand-in hands on to SQLite).
-- Tables are named like the entities of DortalixBillingDataModel; keys are generated.
PRAGMA journal_mode=WAL;

CREATE TABLE tblQuotationMaster (
  QuotationId INTEGER PRIMARY KEY AUTOINCREMENT, QuotationNo TEXT, QuotationNumber INTEGER, SeriesMode TEXT,
  Title TEXT, Date DATETIME, Referance TEXT, CustomerId INTEGER, SalePersonId INTEGER, CustomerNote TEXT,
  TermsAndConditions TEXT, IsCustomerNote TEXT, IsTermsAndConditions TEXT, isDiscountItemLevel TEXT,
  isDiscountTotalLevel TEXT, isDiscountBeforeTax TEXT, isDiscountAfterTax TEXT, BillAmount NUMERIC,
  Status TEXT, Ref_InvoiceId INTEGER, UserId INTEGER, EntryDate DATETIME, EntryTime TEXT);

CREATE TABLE tblQuotationDetail (
  QuotationDetailId INTEGER PRIMARY KEY AUTOINCREMENT, QuotationMasterId INTEGER, Date DATETIME, SrNo INTEGER,
  ItemId INTEGER, Description TEXT, Qty NUMERIC, Rate NUMERIC, Unit TEXT, BeforeTaxDiscountPer NUMERIC,
  BeforeTaxDiscountAmount NUMERIC, TaxId INTEGER, AfterTaxDiscountPer NUMERIC, AfterTaxDiscountAmount NUMERIC,
  IsAmountIncludeTax TEXT, ItemAmount NUMERIC, TaxableAmount NUMERIC, BeforeTaxDiscountAmountPerQty NUMERIC,
  ItemAmountPerQty NUMERIC, TaxableAmountPerQty NUMERIC);

CREATE TABLE tblQuotationTaxesSummary (
  QuotationTaxesSummaryId INTEGER PRIMARY KEY AUTOINCREMENT, QuotationMasterId INTEGER, TaxSummarySrNo INTEGER,
  FieldName TEXT, FieldPer TEXT, FieldAmount NUMERIC, FieldCode TEXT);

CREATE TABLE tblInvoiceMaster (
  InvoiceId INTEGER PRIMARY KEY AUTOINCREMENT, InvoiceNo TEXT, InvoiceNumber INTEGER, SeriesMode TEXT,
  InvoiceType TEXT, BookId INTEGER, BookName TEXT, Title TEXT, Date DATETIME, DueDays INTEGER, DueDate DATETIME,
  Referance TEXT, CustomerId INTEGER, CustomerName TEXT, CustomerAddress TEXT, CustomerContactNo TEXT,
  SalePersonId INTEGER, CustomerNote TEXT, TermsAndConditions TEXT, IsCustomerNote TEXT, IsTermsAndConditions TEXT,
  isDiscountItemLevel TEXT, isDiscountTotalLevel TEXT, isDiscountBeforeTax TEXT, isDiscountAfterTax TEXT,
  BillAmount NUMERIC, ReceivedAmount NUMERIC, DueAmount NUMERIC, ReceiveStatus TEXT, ReceiptId INTEGER,
  Ref_QuotationId INTEGER, UserId INTEGER, EntryDate DATETIME, EntryTime TEXT);

CREATE TABLE tblInvoiceDetail (
  InvoiceDetailId INTEGER PRIMARY KEY AUTOINCREMENT, InvoiceMasterId INTEGER, Date DATETIME, SrNo INTEGER,
  ItemId INTEGER, Description TEXT, Qty NUMERIC, Rate NUMERIC, Unit TEXT, BeforeTaxDiscountPer NUMERIC,
  BeforeTaxDiscountAmount NUMERIC, TaxId INTEGER, AfterTaxDiscountPer NUMERIC, AfterTaxDiscountAmount NUMERIC,
  IsAmountIncludeTax TEXT, ItemAmount NUMERIC, TaxableAmount NUMERIC, BeforeTaxDiscountAmountPerQty NUMERIC,
  ItemAmountPerQty NUMERIC, TaxableAmountPerQty NUMERIC);

CREATE TABLE tblInvoiceTaxesSummary (
  InvoiceTaxesSummaryId INTEGER PRIMARY KEY AUTOINCREMENT, InvoiceMasterId INTEGER, TaxSummarySrNo INTEGER,
  FieldName TEXT, FieldPer TEXT, FieldAmount NUMERIC, FieldCode TEXT);

CREATE TABLE tblReceiptMaster (
  ReceiptId INTEGER PRIMARY KEY AUTOINCREMENT, ReceiptNumber INTEGER, CustomerId INTEGER, ReceiveById INTEGER,
  ReceiveDate DATETIME, Amount NUMERIC, ReceivedAmount NUMERIC, ExcessAmount NUMERIC, ReferenceNo TEXT,
  Remarks TEXT, Notes TEXT, EntryModule TEXT, EntryModuleMode TEXT, UserId INTEGER, EntryDate DATETIME, EntryTime TEXT);

CREATE TABLE tblReceiptDetail (
  ReceiptDetailId INTEGER PRIMARY KEY AUTOINCREMENT, ReceiptMasterId INTEGER, SrNo INTEGER NOT NULL DEFAULT 0,
  InvoiceId INTEGER, InvoiceNo TEXT, InvoiceDate DATETIME, BillAmount NUMERIC, ReceivedAmount NUMERIC,
  DueAmount NUMERIC, ReceiveAmount NUMERIC, DiscountAmount NUMERIC, BalanceAmount NUMERIC, EntryModule TEXT,
  EntryModuleMode TEXT);

CREATE TABLE ItemMst (
  ItemId INTEGER PRIMARY KEY AUTOINCREMENT, ItemName TEXT, Price NUMERIC, Unit TEXT, TaxId INTEGER,
  ItemDescription TEXT, PriceIncludeTax TEXT);

CREATE TABLE TaxesMst (
  TaxId INTEGER PRIMARY KEY AUTOINCREMENT, TaxName TEXT, TaxPer NUMERIC, MainTaxId INTEGER);

CREATE TABLE TaxesGroupDetail (
  TaxesGroupDetailId INTEGER PRIMARY KEY AUTOINCREMENT, MainTaxId INTEGER, ReferenceTaxId INTEGER, SrNo INTEGER);

CREATE TABLE CustomerMst (
  CustomerId INTEGER PRIMARY KEY AUTOINCREMENT, CustomerName TEXT, Address TEXT, ContactNo TEXT);

CREATE TABLE SalesPersonMst (
  SalesPersonId INTEGER PRIMARY KEY AUTOINCREMENT, SalesPersonName TEXT, ContactNo TEXT);

CREATE TABLE SerialMst (
  SerialId INTEGER PRIMARY KEY AUTOINCREMENT, TransactionName TEXT, TransactionMode TEXT, NumberMode TEXT,
  Prefix TEXT, Number TEXT, CustomBookTitle TEXT, IsActive INTEGER, IsDefault INTEGER);

-- Application settings: check box settings hold "1" or "0", the others their text.
CREATE TABLE ApplicationSettings (
  SettingId INTEGER PRIMARY KEY AUTOINCREMENT, SettingCode TEXT UNIQUE, SettingValue TEXT);

-- Values typed in the report parameters dialog; report conditions read them by name.
CREATE TABLE ReportParameter (Name TEXT PRIMARY KEY, Value TEXT);

INSERT INTO SerialMst (TransactionName, TransactionMode, NumberMode, Prefix, Number, CustomBookTitle, IsActive, IsDefault)
VALUES ('Quotation', 'Quotation', 'A', 'QT', '1', 'Quotation', 1, 1),
       ('Invoice', 'Invoice', 'A', 'INV', '1', 'Tax Invoice', 1, 1);

INSERT INTO ApplicationSettings (SettingCode, SettingValue) VALUES
  ('ApplyDiscountPerItem', '1'), ('ApplyDiscountTotalAmount', '0'),
  ('ApplyDiscountBeforeTax', '1'), ('ApplyDiscountAfterTax', '0'),
  ('QuotPrinting_Title', 'Quotation'),
  ('QuotPrinting_ShowNotesRemarks', '1'), ('QuotPrinting_NotesRemarks', 'Thank you for your enquiry.'),
  ('QuotPrinting_ShowTermsConditions', '1'), ('QuotPrinting_TermsConditions', 'Prices are valid for 30 days.'),
  ('InvoicePrinting_ShowNotesRemarks', '1'), ('InvoicePrinting_NotesRemarks', 'Thank you for your business.'),
  ('InvoicePrinting_ShowTermsConditions', '1'), ('InvoicePrinting_TermsConditions', 'Payment due by the due date.'),
  ('EnableRoundOff', '1'),
  ('EnablePrintQuotatonAfterSave', '1'), ('EnablePrintPreViewQuotatonAfterSave', '1'),
  ('EnablePrintInvoiceAfterSave', '1'), ('EnablePrintPreViewInvoiceAfterSave', '1'),
  ('DefaultQuoationTemplate', 'Quotation'), ('DefaultQuoationTemplatePageSize', 'A4'),
  ('DefaultQuoationTemplatePageOrientation', 'Portrait'),
  ('DefaultInvoiceTemplate', 'Invoice'), ('DefaultInvoiceTemplatePageSize', 'A4'),
  ('DefaultInvoiceTemplatePageOrientation', 'Portrait'),
  ('UserId', '1');
