using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace VelneTia.Plugins.OnTimeSDK.Incident
{
    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [WebServiceBinding(Name="IncidentHandlerSoap", Namespace="http://axosoft.com/ontime/webservices/")]
    public class IncidentHandler : SoapHttpClientProtocol
    {
        public IncidentHandler(string url)
        {
            this.Url = url;
        }

        [SoapDocumentMethod("http://axosoft.com/ontime/webservices/AddIncident", RequestNamespace="http://axosoft.com/ontime/webservices/", ResponseNamespace="http://axosoft.com/ontime/webservices/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public int AddIncident(System.Guid securityToken, Incident incident)
        {
            object[] results = this.Invoke("AddIncident", new object[] {
                        securityToken, incident});
            return ((int)(results[0]));
        }

        [SoapDocumentMethod("http://axosoft.com/ontime/webservices/GetByIncidentId", RequestNamespace="http://axosoft.com/ontime/webservices/", ResponseNamespace="http://axosoft.com/ontime/webservices/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public Incident GetByIncidentId(System.Guid securityToken, int incidentId)
        {
            object[] results = this.Invoke("GetByIncidentId", new object[] {
                        securityToken, incidentId});
            return ((Incident)(results[0]));
        }
    }

    [GeneratedCode("System.Xml", "2.0.50727.1433"), Serializable, DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://axosoft.com/ontime/webservices/")]
    public class Incident
    {
        public int AssignedToId;
        public string Name;
        public string Description;
        public int ProjectId;
        public int StatusTypeId;
        public int ReportedByCustomerContactId;
        public string IncidentNumber;
    }
}
