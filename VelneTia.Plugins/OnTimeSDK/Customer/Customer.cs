using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace VelneTia.Plugins.OnTimeSDK.Customer
{
    [GeneratedCode("System.Xml", "2.0.50727.1433"), Serializable, DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://axosoft.com/ontime/webservices/")]
    public class Customer
    {
        public int DefectAddEditProjectId;
        public int DefectViewFilterId;
        public int DefectViewProjectId;
        public int FeatureAddEditProjectId;
        public int FeatureViewFilterId;
        public int FeatureViewProjectId;
        public int IncidentAddEditProjectId;
        public int IncidentViewFilterId;
        public int IncidentViewProjectId;
        public int WikiPageViewProjectId;
        public int WikiPageAddEditProjectId;
        public string CompanyName;
        public string CompanyURL;
    }

    [GeneratedCode("System.Xml", "2.0.50727.1433"), Serializable, DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://axosoft.com/ontime/webservices/")]
    public class CustomerContact
    {
        public bool AllowDefectAddAttachmentOwn;
        public bool AllowDefectAddAttachmentPublic;
        public bool AllowDefectAdd;
        public bool AllowDefectEditOwn;
        public bool AllowDefectEditPublic;
        public bool AllowDefectViewAttachmentOwn;
        public bool AllowDefectViewAttachmentPublic;
        public bool AllowDefectViewPublic;
        public bool AllowDefectViewOwn;
        public bool IncludeCompanyDefects;
        public bool AllowFeatureAddAttachmentOwn;
        public bool AllowFeatureAddAttachmentPublic;
        public bool AllowFeatureAdd;
        public bool AllowFeatureEditOwn;
        public bool AllowFeatureEditPublic;
        public bool AllowFeatureViewAttachmentOwn;
        public bool AllowFeatureViewAttachmentPublic;
        public bool AllowFeatureViewPublic;
        public bool AllowFeatureViewOwn;
        public bool IncludeCompanyFeatures;
        public bool AllowIncidentAddAttachmentOwn;
        public bool AllowIncidentAddAttachmentPublic;
        public bool AllowIncidentAdd;
        public bool AllowIncidentEditOwn;
        public bool AllowIncidentEditPublic;
        public bool AllowIncidentViewAttachmentOwn;
        public bool AllowIncidentViewAttachmentPublic;
        public bool AllowIncidentViewPublic;
        public bool AllowIncidentViewOwn;
        public bool IncludeCompanyIncidents;
        public bool AllowAddPublicWikiPages;
        public bool AllowEditPublicWikiPages;
        public bool AllowViewPublicWikiPages;
        public bool AllowAddWikiAttachments;
        public CustomerContactSettings Settings;
        public string FirstName;
        public string LastName;
        public string Email;
        public int CustomerId;
        public int CustomerContactId;
    }

    [GeneratedCode("System.Xml", "2.0.50727.1433"), Serializable, DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://axosoft.com/ontime/webservices/")]
    public class CustomerContactSettings
    {
        public int PageSize;
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433"), DebuggerStepThrough, DesignerCategory("code")]
    public class GetAllCustomersCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetAllCustomersCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433"), DebuggerStepThrough, DesignerCategory("code")]
    public class GetAllCustomersWithNamesCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetAllCustomersWithNamesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433"), DebuggerStepThrough, DesignerCategory("code")]
    public class GetAllCustomerContactsCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetAllCustomerContactsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433"), DebuggerStepThrough, DesignerCategory("code")]
    public class GetAllCustomerContactsByCustomerIdCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetAllCustomerContactsByCustomerIdCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433"), DebuggerStepThrough, DesignerCategory("code")]
    public class SearchCustomersCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal SearchCustomersCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433"), DebuggerStepThrough, DesignerCategory("code")]
    public class GetCustomerByCustomerIdCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetCustomerByCustomerIdCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433"), DebuggerStepThrough, DesignerCategory("code")]
    public class GetCustomerContactByCustomerContactIdCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetCustomerContactByCustomerContactIdCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433"), DebuggerStepThrough, DesignerCategory("code")]
    public class AddCustomerCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal AddCustomerCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433"), DebuggerStepThrough, DesignerCategory("code")]
    public class AddCustomerContactCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal AddCustomerContactCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433"), DebuggerStepThrough, DesignerCategory("code")]
    public class GetRemainingCustomerPortalLicensesCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetRemainingCustomerPortalLicensesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433"), DebuggerStepThrough, DesignerCategory("code")]
    public class EncryptPasswordCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal EncryptPasswordCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }
}
