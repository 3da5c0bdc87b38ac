using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace VelneTia.Plugins.OnTimeSDK.Task
{
    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [WebServiceBinding(Name="TaskHandlerSoap", Namespace="http://axosoft.com/ontime/webservices/")]
    public class TaskHandler : SoapHttpClientProtocol
    {
        public TaskHandler(string url)
        {
            this.Url = url;
        }

        [SoapDocumentMethod("http://axosoft.com/ontime/webservices/AddTask", RequestNamespace="http://axosoft.com/ontime/webservices/", ResponseNamespace="http://axosoft.com/ontime/webservices/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public int AddTask(System.Guid securityToken, Task task)
        {
            object[] results = this.Invoke("AddTask", new object[] {
                        securityToken, task});
            return ((int)(results[0]));
        }
    }

    [GeneratedCode("System.Xml", "2.0.50727.1433"), Serializable, DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://axosoft.com/ontime/webservices/")]
    public class Task
    {
        public int AssignedToId;
        public string Name;
        public string Notes;
        public int ProjectId;
    }
}
