using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace VelneTia.Plugins.OnTimeSDK.User
{
    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [WebServiceBinding(Name="UserHandlerSoap", Namespace="http://axosoft.com/ontime/webservices/")]
    public class UserHandler : SoapHttpClientProtocol
    {
        public UserHandler(string url)
        {
            this.Url = url;
        }

        [SoapDocumentMethod("http://axosoft.com/ontime/webservices/GetAllUsers", RequestNamespace="http://axosoft.com/ontime/webservices/", ResponseNamespace="http://axosoft.com/ontime/webservices/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetAllUsers(System.Guid securityToken)
        {
            object[] results = this.Invoke("GetAllUsers", new object[] {
                        securityToken});
            return ((System.Data.DataSet)(results[0]));
        }
    }

    [GeneratedCode("System.Xml", "2.0.50727.1433"), Serializable, DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://axosoft.com/ontime/webservices/")]
    public class User
    {
    }

    [GeneratedCode("System.Xml", "2.0.50727.1433"), Serializable, XmlType(Namespace="http://axosoft.com/ontime/webservices/")]
    public enum AuditSources
    {
    }

    [GeneratedCode("System.Xml", "2.0.50727.1433"), Serializable, XmlType(Namespace="http://axosoft.com/ontime/webservices/")]
    public enum AuditTypes
    {
    }

    [GeneratedCode("System.Xml", "2.0.50727.1433"), Serializable, XmlType(Namespace="http://axosoft.com/ontime/webservices/")]
    public enum ColorCodingType
    {
    }

    [GeneratedCode("System.Xml", "2.0.50727.1433"), Serializable, XmlType(Namespace="http://axosoft.com/ontime/webservices/")]
    public enum CustomerContactSearchTypes
    {
    }

    [GeneratedCode("System.Xml", "2.0.50727.1433"), Serializable, XmlType(Namespace="http://axosoft.com/ontime/webservices/")]
    public enum DateRangeFilters
    {
    }

    [GeneratedCode("System.Xml", "2.0.50727.1433"), Serializable, XmlType(Namespace="http://axosoft.com/ontime/webservices/")]
    public enum DefectContacts
    {
    }

    [GeneratedCode("System.Xml", "2.0.50727.1433"), Serializable, XmlType(Namespace="http://axosoft.com/ontime/webservices/")]
    public enum DockStyle
    {
    }

    [GeneratedCode("System.Xml", "2.0.50727.1433"), Serializable, XmlType(Namespace="http://axosoft.com/ontime/webservices/")]
    public enum DoubleClickAction
    {
    }

    [GeneratedCode("System.Xml", "2.0.50727.1433"), Serializable, XmlType(Namespace="http://axosoft.com/ontime/webservices/")]
    public enum FeatureContacts
    {
    }

    [GeneratedCode("System.Xml", "2.0.50727.1433"), Serializable, XmlType(Namespace="http://axosoft.com/ontime/webservices/")]
    public enum FieldRecordTypes
    {
    }

    [GeneratedCode("System.Xml", "2.0.50727.1433"), Serializable, XmlType(Namespace="http://axosoft.com/ontime/webservices/")]
    public enum IncidentContacts
    {
    }

    [GeneratedCode("System.Xml", "2.0.50727.1433"), Serializable, XmlType(Namespace="http://axosoft.com/ontime/webservices/")]
    public enum ItemTypes
    {
    }

    [GeneratedCode("System.Xml", "2.0.50727.1433"), Serializable, XmlType(Namespace="http://axosoft.com/ontime/webservices/")]
    public enum TreeViewTabs
    {
    }

    [GeneratedCode("System.Xml", "2.0.50727.1433"), Serializable, XmlType(Namespace="http://axosoft.com/ontime/webservices/")]
    public enum TrendChartTimeUnitTypes
    {
    }

    [GeneratedCode("System.Xml", "2.0.50727.1433"), Serializable, XmlType(Namespace="http://axosoft.com/ontime/webservices/")]
    public enum UserType
    {
    }

    [GeneratedCode("System.Xml", "2.0.50727.1433"), Serializable, Flags, XmlType(Namespace="http://axosoft.com/ontime/webservices/")]
    public enum DirectionFlags
    {
    }

    [GeneratedCode("System.Xml", "2.0.50727.1433"), Serializable, Flags, XmlType(Namespace="http://axosoft.com/ontime/webservices/")]
    public enum ItemTypeFlags
    {
    }

    [GeneratedCode("System.Xml", "2.0.50727.1433"), Serializable, Flags, XmlType(Namespace="http://axosoft.com/ontime/webservices/")]
    public enum PubliclyViewableFlags
    {
    }
}
