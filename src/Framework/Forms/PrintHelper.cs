using System.Windows;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.RF.API.Core.Models;
using VALNEVIK.Huxley.RF.API.FormTemplates;
using VALNEVIK.Huxley.RF.Data.Models.DataModelsService;
using VALNEVIK.Huxley.RF.Resources.Languages;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.UI.Utilities;

namespace VALNEVIK.Huxley.RF.Framework.Forms
{
    public class PrintHelper
    {
        /// <summary>
        /// Validates payee number before print Active Payees Forms in AU
        /// If PayeeNumber value is empty or null, a dialog will show to remind user
        /// If user click yes button on dialog, the Company Info setting dialog will be showed
        /// In case user still not care about the reminder of printing the forms, the validation will not occur again
        /// after the first time the reminder dialog was showen.
        /// </summary>
        /// <param name="formDefinition">current print forms</param>
        /// <param name="isCompanyInfoDialogShowed">whether the payee number reminder has been showed or not</param>
        /// <param name="isCompanyInfoResult">whether the company info dialog has been opened or not</param>
        public static bool ValidatePayeeNumber(FormTemplateDefinition formDefinition, IRFCompanyDataContext CompanyDataContext, ref bool isCompanyInfoDialogShowed, ref bool isCompanyInfoResult)
        {
            // Only AU companies are checked; every other region passes without touching the form
            // or company info.
            if (CompanyDataContext.Context.ComplianceRegion != VALNEVIK.Huxley.API.Configuration.ComplianceRegion.AU)
                return true;

            var retStatus = true;
            if (formDefinition.TemplateInfo.IsMPSForm)
            {
                // The reminder shows at most once per caller session, because the caller keeps
                // isCompanyInfoDialogShowed between calls.
                if (!isCompanyInfoDialogShowed && string.IsNullOrEmpty(CompanyDataContext.CompanyInfo.PayeeNumber))
                {
                    if (MessageBoxAlert.Show(MessageBoxAlertType.Information, RFStrings.Msg_CompanyInfo_PayeeNumber_Null,
                        MessageBoxAlertButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        // The factory is initialised with this company context before the Company
                        // Info dialog is shown.
                        RFDataViewModelFactory.Initilaise(CompanyDataContext);
                        EntityInfo entityInfo =
                            new EntityInfo(typeof(ICompany), 1, EditMode.ForUpdate,
                                new object[] { null, true });
                        var result = RFDataViewModelFactory.ShowUIViewDialog(UIViewType.CompanyInfo,
                            entityInfo);
                        // Set as soon as the dialog is opened, whatever it returns, so the caller
                        // can tell that settings were shown.
                        isCompanyInfoResult = true;
                        if (result is System.Windows.Forms.DialogResult
                            && (System.Windows.Forms.DialogResult)result == System.Windows.Forms.DialogResult.OK)
                        {
                            // Cached objects are reset after OK so that later reads see the edited
                            // payee number; this path returns true at once.
                            CompanyDataContext.Context.ResetCachedObjects();
                            isCompanyInfoDialogShowed = true;
                            return true;
                        }
                        else
                        {
                            retStatus = false;
                        }
                    }
                    // Reached when the user answers No or cancels the dialog, so the reminder is
                    // not shown again.
                    isCompanyInfoDialogShowed = true;
                }
            }
            // Once the Company Info dialog has been opened, every later call returns false unless
            // that same call ended in OK, even when no reminder is shown.
            if (isCompanyInfoResult)
            {
                retStatus = false;
            }
            return retStatus;
        }
    }
}
