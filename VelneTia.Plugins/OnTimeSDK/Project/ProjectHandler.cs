using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace VelneTia.Plugins.OnTimeSDK.Project
{
    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [WebServiceBinding(Name="ProjectHandlerSoap", Namespace="http://axosoft.com/ontime/webservices/")]
    public class ProjectHandler : SoapHttpClientProtocol
    {
        public ProjectHandler(string url)
        {
            this.Url = url;
        }

        [SoapDocumentMethod("http://axosoft.com/ontime/webservices/GetAllProjects", RequestNamespace="http://axosoft.com/ontime/webservices/", ResponseNamespace="http://axosoft.com/ontime/webservices/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetAllProjects(System.Guid securityToken)
        {
            object[] results = this.Invoke("GetAllProjects", new object[] {
                        securityToken});
            return ((System.Data.DataSet)(results[0]));
        }
    }
}
