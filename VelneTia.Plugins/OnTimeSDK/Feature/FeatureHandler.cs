using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace VelneTia.Plugins.OnTimeSDK.Feature
{
    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [WebServiceBinding(Name="FeatureHandlerSoap", Namespace="http://axosoft.com/ontime/webservices/")]
    public class FeatureHandler : SoapHttpClientProtocol
    {
        public FeatureHandler(string url)
        {
            this.Url = url;
        }

        [SoapDocumentMethod("http://axosoft.com/ontime/webservices/AddFeature", RequestNamespace="http://axosoft.com/ontime/webservices/", ResponseNamespace="http://axosoft.com/ontime/webservices/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public int AddFeature(System.Guid securityToken, Feature feature)
        {
            object[] results = this.Invoke("AddFeature", new object[] {
                        securityToken, feature});
            return ((int)(results[0]));
        }
    }

    [GeneratedCode("System.Xml", "2.0.50727.1433"), Serializable, DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://axosoft.com/ontime/webservices/")]
    public class Feature
    {
        public int AssignedToId;
        public string Name;
        public string Description;
        public int ProjectId;
        public int StatusTypeId;
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433"), DebuggerStepThrough, DesignerCategory("code")]
    public class AddFeatureCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal AddFeatureCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433"), DebuggerStepThrough, DesignerCategory("code")]
    public class AddFeatureWithNotificationCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal AddFeatureWithNotificationCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433"), DebuggerStepThrough, DesignerCategory("code")]
    public class DeleteFeatureWithLockCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal DeleteFeatureWithLockCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433"), DebuggerStepThrough, DesignerCategory("code")]
    public class GetAllFeaturesCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetAllFeaturesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433"), DebuggerStepThrough, DesignerCategory("code")]
    public class GetAllFeaturesWithNamesCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetAllFeaturesWithNamesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433"), DebuggerStepThrough, DesignerCategory("code")]
    public class GetByFeatureIdCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetByFeatureIdCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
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
    public class GetFeaturesByCustomerAndProjectCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetFeaturesByCustomerAndProjectCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }

    [GeneratedCode("System.Web.Services", "2.0.50727.1433"), DebuggerStepThrough, DesignerCategory("code")]
    public class GetFeaturesByCustomerCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetFeaturesByCustomerCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
        }
    }
}
