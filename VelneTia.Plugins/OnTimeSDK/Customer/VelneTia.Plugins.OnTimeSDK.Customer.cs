using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace VelneTia.Plugins.OnTimeSDK.Customer
{
    [GeneratedCode("System.Xml", "2.0.50727.1433"), Serializable, XmlType(Namespace="http://telrino.com/ontime/webservices/")]
    public enum MainTabs
    {
        Audit = 4,
        Defects = 0,
        Emails = 7,
        Features = 1,
        Incidents = 5,
        Projects = 6,
        Tasks = 2,
        Worklog = 3
    }

    [GeneratedCode("System.Xml", "2.0.50727.1433"), Serializable, XmlType(Namespace="http://telrino.com/ontime/webservices/")]
    public enum CustomerContactItemListFilter
    {
        All = 0,
        PrivateOnly = 2,
        PublicOnly = 1
    }

    [GeneratedCode("System.Xml", "2.0.50727.1433"), Serializable, XmlType(Namespace="http://telrino.com/ontime/webservices/")]
    public enum CustomerContactStatus
    {
        Approved = 1,
        New = 0,
        Rejected = 2
    }

    [GeneratedCode("System.Xml", "2.0.50727.1433"), Serializable, XmlType(Namespace="http://telrino.com/ontime/webservices/")]
    public enum CustomRecordTypes
    {
        Customer = 6,
        CustomerContact = 7,
        Defect = 0,
        Feature = 1,
        Incident = 3,
        Project = 5,
        Task = 2,
        WorkLog = 4
    }

    [GeneratedCode("System.Xml", "2.0.50727.1433"), Serializable, XmlType(Namespace="http://telrino.com/ontime/webservices/")]
    public enum CustomFieldTypes
    {
        Boolean = 5,
        DateTime = 2,
        Double = 0,
        Hyperlink = 6,
        PickList = 3,
        String = 1,
        Text = 4
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void DeleteCustomerCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void GetAllCustomersCompletedEventHandler(object sender, GetAllCustomersCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void AddCustomerContactCompletedEventHandler(object sender, AddCustomerContactCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void GetAllCustomerContactsByCustomerIdCompletedEventHandler(object sender, GetAllCustomerContactsByCustomerIdCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void SearchCustomersCompletedEventHandler(object sender, SearchCustomersCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void AddCustomerCompletedEventHandler(object sender, AddCustomerCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void GetAllCustomersWithNamesCompletedEventHandler(object sender, GetAllCustomersWithNamesCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void UpdateCustomerCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void GetCustomerByCustomerIdCompletedEventHandler(object sender, GetCustomerByCustomerIdCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void GetCustomerContactByCustomerContactIdCompletedEventHandler(object sender, GetCustomerContactByCustomerContactIdCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void DeleteCustomerContactCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void EncryptPasswordCompletedEventHandler(object sender, EncryptPasswordCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void UpdateCustomerContactCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void GetAllCustomerContactsCompletedEventHandler(object sender, GetAllCustomerContactsCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void GetRemainingCustomerPortalLicensesCompletedEventHandler(object sender, GetRemainingCustomerPortalLicensesCompletedEventArgs e);
}

namespace VelneTia.Plugins.OnTimeSDK.Defect
{
    [GeneratedCode("System.Xml", "2.0.50727.1433"), Serializable, XmlType(Namespace="http://telrino.com/ontime/webservices/")]
    public enum CustomRecordTypes
    {
        Customer = 6,
        CustomerContact = 7,
        Defect = 0,
        Feature = 1,
        Incident = 3,
        Project = 5,
        Task = 2,
        WorkLog = 4
    }

    [Serializable, GeneratedCode("System.Xml", "2.0.50727.1433"), Flags, XmlType(Namespace="http://telrino.com/ontime/webservices/")]
    public enum UsersTreeFilterFlags
    {
        AssignedTo = 4,
        CreatedBy = 1,
        LastUpdatedBy = 8,
        ReportedBy = 2
    }

    [Serializable, GeneratedCode("System.Xml", "2.0.50727.1433"), XmlType(Namespace="http://telrino.com/ontime/webservices/")]
    public enum CustomFieldTypes
    {
        Boolean = 5,
        DateTime = 2,
        Double = 0,
        Hyperlink = 6,
        PickList = 3,
        String = 1,
        Text = 4
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void AddChangeNotificationCustomerContactCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void AddChangeNotificationEmailAddressCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void AddChangeNotificationUserCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void AddDefectCompletedEventHandler(object sender, AddDefectCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void AddDefectWithNotificationCompletedEventHandler(object sender, AddDefectWithNotificationCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void DeleteDefectCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void DeleteDefectWithLockCompletedEventHandler(object sender, DeleteDefectWithLockCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void GetAllDefectsCompletedEventHandler(object sender, GetAllDefectsCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void GetAllDefectsWithNamesCompletedEventHandler(object sender, GetAllDefectsWithNamesCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void GetByDefectIdCompletedEventHandler(object sender, GetByDefectIdCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void GetCustomFieldValuesListCompletedEventHandler(object sender, GetCustomFieldValuesListCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void GetCustomFieldsListCompletedEventHandler(object sender, GetCustomFieldsListCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void GetDefectsByCustomerAndProjectCompletedEventHandler(object sender, GetDefectsByCustomerAndProjectCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void GetDefectsByCustomerCompletedEventHandler(object sender, GetDefectsByCustomerCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void GetDefectsByCustomerContactAndProjectCompletedEventHandler(object sender, GetDefectsByCustomerContactAndProjectCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void GetDefectsByCustomerContactCompletedEventHandler(object sender, GetDefectsByCustomerContactCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void GetDefectsByProjectCompletedEventHandler(object sender, GetDefectsByProjectCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void GetDefectsByUserAndProjectCompletedEventHandler(object sender, GetDefectsByUserAndProjectCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void GetDefectsByUserCompletedEventHandler(object sender, GetDefectsByUserCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void UpdateDefectCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void UpdateDefectWithLockCompletedEventHandler(object sender, UpdateDefectWithLockCompletedEventArgs e);
}

namespace VelneTia.Plugins.OnTimeSDK.Feature
{
    [GeneratedCode("System.Xml", "2.0.50727.1433"), Serializable, XmlType(Namespace="http://telrino.com/ontime/webservices/")]
    public enum CustomRecordTypes
    {
        Customer = 6,
        CustomerContact = 7,
        Defect = 0,
        Feature = 1,
        Incident = 3,
        Project = 5,
        Task = 2,
        WorkLog = 4
    }

    [GeneratedCode("System.Xml", "2.0.50727.1433"), Serializable, XmlType(Namespace="http://telrino.com/ontime/webservices/")]
    public enum CustomFieldTypes
    {
        Boolean = 5,
        DateTime = 2,
        Double = 0,
        Hyperlink = 6,
        PickList = 3,
        String = 1,
        Text = 4
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void AddChangeNotificationCustomerContactCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void AddChangeNotificationEmailAddressCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void AddChangeNotificationUserCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void AddFeatureCompletedEventHandler(object sender, AddFeatureCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void AddFeatureWithNotificationCompletedEventHandler(object sender, AddFeatureWithNotificationCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void DeleteFeatureCompletedEventHandler(object sender, AsyncCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void DeleteFeatureWithLockCompletedEventHandler(object sender, DeleteFeatureWithLockCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void GetAllFeaturesCompletedEventHandler(object sender, GetAllFeaturesCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void GetAllFeaturesWithNamesCompletedEventHandler(object sender, GetAllFeaturesWithNamesCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void GetByFeatureIdCompletedEventHandler(object sender, GetByFeatureIdCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void GetCustomFieldValuesListCompletedEventHandler(object sender, GetCustomFieldValuesListCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void GetCustomFieldsListCompletedEventHandler(object sender, GetCustomFieldsListCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void GetFeaturesByCustomerAndProjectCompletedEventHandler(object sender, GetFeaturesByCustomerAndProjectCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    public delegate void GetFeaturesByCustomerCompletedEventHandler(object sender, GetFeaturesByCustomerCompletedEventArgs e);
}
