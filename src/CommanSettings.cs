/*
 * Loads application settings through CommonFunction.GetApplicationSettingsCodeValue into static
 * strings that any code can read without holding an instance. The statics are shared across the
 * whole process and are refreshed only when a CommanSettings is constructed. Values read before
 * the first construction are empty strings, and values read later reflect the last construction.
 * The two accessor methods instead query the store on every call and never touch the statics.
 */
namespace BriraVex
{
    /// <summary>
    /// The application settings stored in the ApplicationSettings table. Creating an instance
    /// loads the global settings again, so every form works with the current values.
    /// </summary>
    public class CommanSettings
    {
        #region "Variable Declaration"

        /// <summary>
        /// Members take the default values 0, 1, 2 and so on in declaration order, so inserting or
        /// reordering a member changes the number of every later one.
        /// </summary>
        public enum ApplicationSettingsCode
        {
            ApplyDiscountPerItem,
            ApplyDiscountTotalAmount,
            ApplyDiscountBeforeTax,
            ApplyDiscountAfterTax,
            QuotPrinting_Title,
            QuotPrinting_ShowNotesRemarks,
            QuotPrinting_NotesRemarks,
            QuotPrinting_ShowTermsConditions,
            QuotPrinting_TermsConditions,
            InvoicePrinting_ShowNotesRemarks,
            InvoicePrinting_NotesRemarks,
            InvoicePrinting_ShowTermsConditions,
            InvoicePrinting_TermsConditions
        }

        /// <summary>
        /// Stays string.Empty until an instance is created, and every field below follows the same
        /// rule.
        /// </summary>
        public static string gEnableRoundOff = string.Empty;
        public static string gEnablePrintQuotatonAfterSave = string.Empty;
        public static string gEnablePrintPreViewQuotatonAfterSave = string.Empty;
        public static string gEnablePrintInvoiceAfterSave = string.Empty;
        public static string gEnablePrintPreViewInvoiceAfterSave = string.Empty;
        public static string gDefaultQuoationTemplate = string.Empty;
        public static string gDefaultQuoationTemplatePageSize = string.Empty;
        public static string gDefaultQuoationTemplatePageOrientation = string.Empty;
        public static string gDefaultInvoiceTemplate = string.Empty;
        public static string gDefaultInvoiceTemplatePageSize = string.Empty;
        public static string gDefaultInvoiceTemplatePageOrientation = string.Empty;
        public static string gUserId = string.Empty;

        /// <summary>
        /// Used by the constructor and both accessors; each new instance makes its own.
        /// </summary>
        CommonFunction CmFun = new CommonFunction();

        #endregion

        public CommanSettings()
        {
            // Each global holds the setting whose code is its name without the leading "g".
            gEnableRoundOff = CmFun.GetApplicationSettingsCodeValue("EnableRoundOff");
            gEnablePrintQuotatonAfterSave = CmFun.GetApplicationSettingsCodeValue("EnablePrintQuotatonAfterSave");
            gEnablePrintPreViewQuotatonAfterSave = CmFun.GetApplicationSettingsCodeValue("EnablePrintPreViewQuotatonAfterSave");
            gEnablePrintInvoiceAfterSave = CmFun.GetApplicationSettingsCodeValue("EnablePrintInvoiceAfterSave");
            gEnablePrintPreViewInvoiceAfterSave = CmFun.GetApplicationSettingsCodeValue("EnablePrintPreViewInvoiceAfterSave");
            gDefaultQuoationTemplate = CmFun.GetApplicationSettingsCodeValue("DefaultQuoationTemplate");
            gDefaultQuoationTemplatePageSize = CmFun.GetApplicationSettingsCodeValue("DefaultQuoationTemplatePageSize");
            gDefaultQuoationTemplatePageOrientation = CmFun.GetApplicationSettingsCodeValue("DefaultQuoationTemplatePageOrientation");
            gDefaultInvoiceTemplate = CmFun.GetApplicationSettingsCodeValue("DefaultInvoiceTemplate");
            gDefaultInvoiceTemplatePageSize = CmFun.GetApplicationSettingsCodeValue("DefaultInvoiceTemplatePageSize");
            gDefaultInvoiceTemplatePageOrientation = CmFun.GetApplicationSettingsCodeValue("DefaultInvoiceTemplatePageOrientation");
            gUserId = CmFun.GetApplicationSettingsCodeValue("UserId");
        }

        /// <summary>A check box setting ("1"/"0") as "True"/"False".</summary>
        public string GetCheckBoxOrRaddioApplicationSettings(string pStrCode)
        {
            // Only the exact text "1" maps to "True"; "0", "true", " 1", empty or null all give
            // "False", and the result is text, not a bool.
            return CmFun.GetApplicationSettingsCodeValue(pStrCode) == "1" ? "True" : "False";
        }

        /// <summary>The stored text of a setting.</summary>
        public string GetTextBoxApplicationSettings(string pStrCode)
        {
            // Unlike the method above, this passes the stored text through unchanged.
            return CmFun.GetApplicationSettingsCodeValue(pStrCode);
        }
    }
}
