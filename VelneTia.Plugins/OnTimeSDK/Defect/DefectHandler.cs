using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace VelneTia.Plugins.OnTimeSDK.Defect
{
    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [WebServiceBinding(Name="DefectHandlerSoap", Namespace="http://axosoft.com/ontime/webservices/")]
    public class DefectHandler : SoapHttpClientProtocol
    {
        public DefectHandler(string url)
        {
            this.Url = url;
        }

        [SoapDocumentMethod("http://axosoft.com/ontime/webservices/AddDefect", RequestNamespace="http://axosoft.com/ontime/webservices/", ResponseNamespace="http://axosoft.com/ontime/webservices/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public int AddDefect(System.Guid securityToken, Defect defect)
        {
            object[] results = this.Invoke("AddDefect", new object[] {
                        securityToken, defect});
            return ((int)(results[0]));
        }
    }

    [GeneratedCode("System.Xml", "2.0.50727.1433"), Serializable, DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://axosoft.com/ontime/webservices/")]
    public class Defect
    {
        public int AssignedToId;
        public string Name;
        public string Description;
        public int ProjectId;
        public int StatusTypeId;
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433"), DebuggerStepThrough, DesignerCategory("code")]
    public class AddDefectCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal AddDefectCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433"), DebuggerStepThrough, DesignerCategory("code")]
    public class AddDefectWithNotificationCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal AddDefectWithNotificationCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433"), DebuggerStepThrough, DesignerCategory("code")]
    public class DeleteDefectWithLockCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal DeleteDefectWithLockCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433"), DebuggerStepThrough, DesignerCategory("code")]
    public class GetAllDefectsCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetAllDefectsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433"), DebuggerStepThrough, DesignerCategory("code")]
    public class GetAllDefectsWithNamesCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetAllDefectsWithNamesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433"), DebuggerStepThrough, DesignerCategory("code")]
    public class GetByDefectIdCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetByDefectIdCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433"), DebuggerStepThrough, DesignerCategory("code")]
    public class GetCustomFieldValuesListCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetCustomFieldValuesListCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433"), DebuggerStepThrough, DesignerCategory("code")]
    public class GetCustomFieldsListCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetCustomFieldsListCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433"), DebuggerStepThrough, DesignerCategory("code")]
    public class GetDefectsByCustomerAndProjectCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetDefectsByCustomerAndProjectCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433"), DebuggerStepThrough, DesignerCategory("code")]
    public class GetDefectsByCustomerCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetDefectsByCustomerCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433"), DebuggerStepThrough, DesignerCategory("code")]
    public class GetDefectsByCustomerContactAndProjectCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetDefectsByCustomerContactAndProjectCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433"), DebuggerStepThrough, DesignerCategory("code")]
    public class GetDefectsByCustomerContactCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetDefectsByCustomerContactCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433"), DebuggerStepThrough, DesignerCategory("code")]
    public class GetDefectsByProjectCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetDefectsByProjectCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433"), DebuggerStepThrough, DesignerCategory("code")]
    public class GetDefectsByUserAndProjectCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetDefectsByUserAndProjectCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433"), DebuggerStepThrough, DesignerCategory("code")]
    public class GetDefectsByUserCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetDefectsByUserCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433"), DebuggerStepThrough, DesignerCategory("code")]
    public class UpdateDefectWithLockCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal UpdateDefectWithLockCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }
}
