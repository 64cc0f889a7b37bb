// Stand-in for the host's company data context: the open company file as the host's presenter
// describes it. The file's records (company details, custom forms) are kept in the company file
// as XML; every call on it goes through the decorator, which hands a fault to the DecoratorFault
// handlers to retry or abort.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using VALNEVIK.Huxley.API;
using VALNEVIK.Huxley.API.ApplicationServices.FormAppendix;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.Services.Forms;
using VALNEVIK.Huxley.RF.API.Core.Models;
using VALNEVIK.Huxley.RF.API.FormTemplates;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.UI.Decorators.Exceptions;

namespace VALNEVIK.Huxley.RF.Data.Models.DataModelsService
{
    public class RFCompanyDataContext : IRFCompanyDataContext, IRFDataContext, ICompany, IFormAppendixDataService, IFormService
    {
        private readonly IUICompanyFile _companyFile;
        private XDocument _records;
        private DateTime _recordsWritten;

        public RFCompanyDataContext(IUIViewPresenter presenter)
        {
            _companyFile = presenter.ActiveCompanyFile;
            ProductProfile = _companyFile.ProductProfile;
            Connection = new RFConnection(Path.GetFileNameWithoutExtension(_companyFile.FilePath));
        }

        public event EventHandler<DecoratorFaultArgs> DecoratorFault;

        public IProductProfile ProductProfile { get; }

        public IRFDataContext Context => this;

        public ICompany CompanyInfo => this;

        public bool HasDisposed { get; private set; }

        public RFConnection Connection { get; }

        public ICompany Company => this;

        public string CompanyName => _companyFile.CompanyName;

        public string PayeeNumber => Execute(records => (string)records.Root.Element("payeenumber"));

        public IUIUser CurrentUser => _companyFile.CurrentUser;

        public ComplianceRegion ComplianceRegion => ProductProfile.ComplianceRegion;

        public bool IsReadOnly => _companyFile.IsReadOnly;

        public string GetCurrentUserApplicationDataPath(bool create)
        {
            return Folder(_companyFile.ApplicationDataPath, create);
        }

        public string GetVersionedCurrentUserDocumentsPath(bool create)
        {
            return Folder(_companyFile.DocumentsPath, create);
        }

        public string GetVersionedAllUsersDocumentsPath(bool create)
        {
            return Folder(_companyFile.AllUsersDocumentsPath, create);
        }

        public void ResetCachedObjects()
        {
            _records = null;
        }

        /// <summary>
        /// The company file's form and payment appendix services.
        /// </summary>
        public T CreateService<T>() where T : class
        {
            return this as T;
        }

        public IList<FormPaymentDetail> GetPaymentDetails(Guid invoiceUid)
        {
            return Execute(records => records.Root.Elements("payment")
                .Where(p => (Guid)p.Attribute("invoice") == invoiceUid)
                .Select(p => new FormPaymentDetail { Date = (DateTime)p.Attribute("date"), PaymentMethod = (string)p.Attribute("method"), Amount = (decimal)p.Attribute("amount") })
                .ToList());
        }

        public string GetFormDisplayName(FormTemplateType formType)
        {
            return FormTypesUtil.GetFormTemplateInfo(formType)?.FormTemplateDisplayName;
        }

        /// <summary>
        /// Runs a call on the company file's records. A fault is handed to the DecoratorFault
        /// handlers, which may ask to retry it; anything else aborts it.
        /// </summary>
        public T Execute<T>(Func<XDocument, T> call)
        {
            if (HasDisposed)
            {
                throw new ObjectDisposedException(nameof(RFCompanyDataContext));
            }

            for (var retryAttempts = 0; ; retryAttempts++)
            {
                try
                {
                    // The records are read again when another context has written the file since.
                    if (_records == null || File.GetLastWriteTimeUtc(_companyFile.FilePath) != _recordsWritten)
                    {
                        using (var file = File.Open(_companyFile.FilePath, FileMode.OpenOrCreate, FileAccess.Read, FileShare.Read))
                        {
                            _records = file.Length == 0 ? new XDocument(new XElement("companyfile")) : XDocument.Load(file);
                        }

                        _recordsWritten = File.GetLastWriteTimeUtc(_companyFile.FilePath);
                    }

                    return call(_records);
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                {
                    // Sharing and lock violations mean another application holds the file.
                    var locked = (ex.HResult & 0xFFFF) == 32 || (ex.HResult & 0xFFFF) == 33;
                    var args = new DecoratorFaultArgs(locked ? new FileLockedException("The company file is in use by another application.", ex) : ex, retryAttempts);
                    DecoratorFault?.Invoke(this, args);
                    if (args.ContinuationAction != DecoratorFaultContinuationAction.Retry)
                    {
                        throw new DecoratorAbortException(args.Exception);
                    }
                }
            }
        }

        /// <summary>
        /// Changes a copy of the company file's records and writes it back; the records change
        /// only once the file holds them, so a retried write starts again from the file's state.
        /// </summary>
        public void Update(Action<XDocument> change)
        {
            Execute(records =>
            {
                var changed = new XDocument(records);
                change(changed);
                using (var file = File.Open(_companyFile.FilePath, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    changed.Save(file);
                }

                _records = changed;
                _recordsWritten = File.GetLastWriteTimeUtc(_companyFile.FilePath);
                return true;
            });
        }

        public void Dispose()
        {
            HasDisposed = true;
            _records = null;
        }

        private static string Folder(string path, bool create)
        {
            if (create && !string.IsNullOrEmpty(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }
    }
}
