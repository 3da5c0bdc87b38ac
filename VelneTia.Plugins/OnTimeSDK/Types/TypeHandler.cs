using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace VelneTia.Plugins.OnTimeSDK.Types
{
    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [WebServiceBinding(Name="TypeHandlerSoap", Namespace="http://axosoft.com/ontime/webservices/")]
    public class TypeHandler : SoapHttpClientProtocol
    {
        public TypeHandler(string url)
        {
            this.Url = url;
        }

        [SoapDocumentMethod("http://axosoft.com/ontime/webservices/GetStatusTypes", RequestNamespace="http://axosoft.com/ontime/webservices/", ResponseNamespace="http://axosoft.com/ontime/webservices/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetStatusTypes(System.Guid securityToken)
        {
            object[] results = this.Invoke("GetStatusTypes", new object[] {
                        securityToken});
            return ((System.Data.DataSet)(results[0]));
        }
    }
}
