using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace VelneTia.Plugins.OnTimeSDK.Customer
{
    [GeneratedCode("System.Web.Services", "2.0.50727.1433")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [WebServiceBinding(Name="CustomerHandlerSoap", Namespace="http://axosoft.com/ontime/webservices/")]
    public class CustomerHandler : SoapHttpClientProtocol
    {
        private SendOrPostCallback GetAllCustomersOperationCompleted;

        private SendOrPostCallback GetAllCustomersWithNamesOperationCompleted;

        private SendOrPostCallback GetAllCustomerContactsOperationCompleted;

        private SendOrPostCallback GetAllCustomerContactsByCustomerIdOperationCompleted;

        private SendOrPostCallback SearchCustomersOperationCompleted;

        private SendOrPostCallback GetCustomerByCustomerIdOperationCompleted;

        private SendOrPostCallback GetCustomerContactByCustomerContactIdOperationCompleted;

        private SendOrPostCallback AddCustomerOperationCompleted;

        private SendOrPostCallback AddCustomerContactOperationCompleted;

        private SendOrPostCallback UpdateCustomerOperationCompleted;

        private SendOrPostCallback UpdateCustomerContactOperationCompleted;

        private SendOrPostCallback DeleteCustomerOperationCompleted;

        private SendOrPostCallback DeleteCustomerContactOperationCompleted;

        private SendOrPostCallback GetRemainingCustomerPortalLicensesOperationCompleted;

        private SendOrPostCallback EncryptPasswordOperationCompleted;

        private bool useDefaultCredentialsSetExplicitly;

        public CustomerHandler(string url)
        {
            this.Url = url;
            if (this.IsLocalFileSystemWebService(this.Url))
            {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else
            {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        public new string Url
        {
            get
            {
                return base.Url;
            }
            set
            {
                if ((((this.IsLocalFileSystemWebService(base.Url) && !this.useDefaultCredentialsSetExplicitly) && !this.IsLocalFileSystemWebService(value)))) 
                {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }

        public new bool UseDefaultCredentials
        {
            get
            {
                return base.UseDefaultCredentials;
            }
            set
            {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        public event GetAllCustomersCompletedEventHandler GetAllCustomersCompleted;

        public event GetAllCustomersWithNamesCompletedEventHandler GetAllCustomersWithNamesCompleted;

        public event GetAllCustomerContactsCompletedEventHandler GetAllCustomerContactsCompleted;

        public event GetAllCustomerContactsByCustomerIdCompletedEventHandler GetAllCustomerContactsByCustomerIdCompleted;

        public event SearchCustomersCompletedEventHandler SearchCustomersCompleted;

        public event GetCustomerByCustomerIdCompletedEventHandler GetCustomerByCustomerIdCompleted;

        public event GetCustomerContactByCustomerContactIdCompletedEventHandler GetCustomerContactByCustomerContactIdCompleted;

        public event AddCustomerCompletedEventHandler AddCustomerCompleted;

        public event AddCustomerContactCompletedEventHandler AddCustomerContactCompleted;

        public event UpdateCustomerCompletedEventHandler UpdateCustomerCompleted;

        public event UpdateCustomerContactCompletedEventHandler UpdateCustomerContactCompleted;

        public event DeleteCustomerCompletedEventHandler DeleteCustomerCompleted;

        public event DeleteCustomerContactCompletedEventHandler DeleteCustomerContactCompleted;

        public event GetRemainingCustomerPortalLicensesCompletedEventHandler GetRemainingCustomerPortalLicensesCompleted;

        public event EncryptPasswordCompletedEventHandler EncryptPasswordCompleted;

        [SoapDocumentMethod("http://axosoft.com/ontime/webservices/GetAllCustomers", RequestNamespace="http://axosoft.com/ontime/webservices/", ResponseNamespace="http://axosoft.com/ontime/webservices/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetAllCustomers(System.Guid securityToken)
        {
            object[] results = this.Invoke("GetAllCustomers", new object[] {
                        securityToken});
            return ((System.Data.DataSet)(results[0]));
        }

        public void GetAllCustomersAsync(System.Guid securityToken)
        {
            this.GetAllCustomersAsync(securityToken, null);
        }

        public void GetAllCustomersAsync(System.Guid securityToken, object userState)
        {
            if ((this.GetAllCustomersOperationCompleted == null))
            {
                this.GetAllCustomersOperationCompleted = new SendOrPostCallback(this.OnGetAllCustomersOperationCompleted);
            }
            this.InvokeAsync("GetAllCustomers", new object[] {
                        securityToken}, this.GetAllCustomersOperationCompleted, userState);
        }

        private void OnGetAllCustomersOperationCompleted(object arg)
        {
            if ((this.GetAllCustomersCompleted != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.GetAllCustomersCompleted(this, new GetAllCustomersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("http://axosoft.com/ontime/webservices/GetAllCustomersWithNames", RequestNamespace="http://axosoft.com/ontime/webservices/", ResponseNamespace="http://axosoft.com/ontime/webservices/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetAllCustomersWithNames(System.Guid securityToken)
        {
            object[] results = this.Invoke("GetAllCustomersWithNames", new object[] {
                        securityToken});
            return ((System.Data.DataSet)(results[0]));
        }

        public void GetAllCustomersWithNamesAsync(System.Guid securityToken)
        {
            this.GetAllCustomersWithNamesAsync(securityToken, null);
        }

        public void GetAllCustomersWithNamesAsync(System.Guid securityToken, object userState)
        {
            if ((this.GetAllCustomersWithNamesOperationCompleted == null))
            {
                this.GetAllCustomersWithNamesOperationCompleted = new SendOrPostCallback(this.OnGetAllCustomersWithNamesOperationCompleted);
            }
            this.InvokeAsync("GetAllCustomersWithNames", new object[] {
                        securityToken}, this.GetAllCustomersWithNamesOperationCompleted, userState);
        }

        private void OnGetAllCustomersWithNamesOperationCompleted(object arg)
        {
            if ((this.GetAllCustomersWithNamesCompleted != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.GetAllCustomersWithNamesCompleted(this, new GetAllCustomersWithNamesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("http://axosoft.com/ontime/webservices/GetAllCustomerContacts", RequestNamespace="http://axosoft.com/ontime/webservices/", ResponseNamespace="http://axosoft.com/ontime/webservices/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetAllCustomerContacts(System.Guid securityToken)
        {
            object[] results = this.Invoke("GetAllCustomerContacts", new object[] {
                        securityToken});
            return ((System.Data.DataSet)(results[0]));
        }

        public void GetAllCustomerContactsAsync(System.Guid securityToken)
        {
            this.GetAllCustomerContactsAsync(securityToken, null);
        }

        public void GetAllCustomerContactsAsync(System.Guid securityToken, object userState)
        {
            if ((this.GetAllCustomerContactsOperationCompleted == null))
            {
                this.GetAllCustomerContactsOperationCompleted = new SendOrPostCallback(this.OnGetAllCustomerContactsOperationCompleted);
            }
            this.InvokeAsync("GetAllCustomerContacts", new object[] {
                        securityToken}, this.GetAllCustomerContactsOperationCompleted, userState);
        }

        private void OnGetAllCustomerContactsOperationCompleted(object arg)
        {
            if ((this.GetAllCustomerContactsCompleted != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.GetAllCustomerContactsCompleted(this, new GetAllCustomerContactsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("http://axosoft.com/ontime/webservices/GetAllCustomerContactsByCustomerId", RequestNamespace="http://axosoft.com/ontime/webservices/", ResponseNamespace="http://axosoft.com/ontime/webservices/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetAllCustomerContactsByCustomerId(System.Guid securityToken, int customerId)
        {
            object[] results = this.Invoke("GetAllCustomerContactsByCustomerId", new object[] {
                        securityToken,
                        customerId});
            return ((System.Data.DataSet)(results[0]));
        }

        public void GetAllCustomerContactsByCustomerIdAsync(System.Guid securityToken, int customerId)
        {
            this.GetAllCustomerContactsByCustomerIdAsync(securityToken, customerId, null);
        }

        public void GetAllCustomerContactsByCustomerIdAsync(System.Guid securityToken, int customerId, object userState)
        {
            if ((this.GetAllCustomerContactsByCustomerIdOperationCompleted == null))
            {
                this.GetAllCustomerContactsByCustomerIdOperationCompleted = new SendOrPostCallback(this.OnGetAllCustomerContactsByCustomerIdOperationCompleted);
            }
            this.InvokeAsync("GetAllCustomerContactsByCustomerId", new object[] {
                        securityToken,
                        customerId}, this.GetAllCustomerContactsByCustomerIdOperationCompleted, userState);
        }

        private void OnGetAllCustomerContactsByCustomerIdOperationCompleted(object arg)
        {
            if ((this.GetAllCustomerContactsByCustomerIdCompleted != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.GetAllCustomerContactsByCustomerIdCompleted(this, new GetAllCustomerContactsByCustomerIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("http://axosoft.com/ontime/webservices/SearchCustomers", RequestNamespace="http://axosoft.com/ontime/webservices/", ResponseNamespace="http://axosoft.com/ontime/webservices/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public System.Data.DataSet SearchCustomers(System.Guid securityToken, string searchTerm)
        {
            object[] results = this.Invoke("SearchCustomers", new object[] {
                        securityToken,
                        searchTerm});
            return ((System.Data.DataSet)(results[0]));
        }

        public void SearchCustomersAsync(System.Guid securityToken, string searchTerm)
        {
            this.SearchCustomersAsync(securityToken, searchTerm, null);
        }

        public void SearchCustomersAsync(System.Guid securityToken, string searchTerm, object userState)
        {
            if ((this.SearchCustomersOperationCompleted == null))
            {
                this.SearchCustomersOperationCompleted = new SendOrPostCallback(this.OnSearchCustomersOperationCompleted);
            }
            this.InvokeAsync("SearchCustomers", new object[] {
                        securityToken,
                        searchTerm}, this.SearchCustomersOperationCompleted, userState);
        }

        private void OnSearchCustomersOperationCompleted(object arg)
        {
            if ((this.SearchCustomersCompleted != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.SearchCustomersCompleted(this, new SearchCustomersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("http://axosoft.com/ontime/webservices/GetCustomerByCustomerId", RequestNamespace="http://axosoft.com/ontime/webservices/", ResponseNamespace="http://axosoft.com/ontime/webservices/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public Customer GetCustomerByCustomerId(System.Guid securityToken, int customerId)
        {
            object[] results = this.Invoke("GetCustomerByCustomerId", new object[] {
                        securityToken,
                        customerId});
            return ((Customer)(results[0]));
        }

        public void GetCustomerByCustomerIdAsync(System.Guid securityToken, int customerId)
        {
            this.GetCustomerByCustomerIdAsync(securityToken, customerId, null);
        }

        public void GetCustomerByCustomerIdAsync(System.Guid securityToken, int customerId, object userState)
        {
            if ((this.GetCustomerByCustomerIdOperationCompleted == null))
            {
                this.GetCustomerByCustomerIdOperationCompleted = new SendOrPostCallback(this.OnGetCustomerByCustomerIdOperationCompleted);
            }
            this.InvokeAsync("GetCustomerByCustomerId", new object[] {
                        securityToken,
                        customerId}, this.GetCustomerByCustomerIdOperationCompleted, userState);
        }

        private void OnGetCustomerByCustomerIdOperationCompleted(object arg)
        {
            if ((this.GetCustomerByCustomerIdCompleted != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.GetCustomerByCustomerIdCompleted(this, new GetCustomerByCustomerIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("http://axosoft.com/ontime/webservices/GetCustomerContactByCustomerContactId", RequestNamespace="http://axosoft.com/ontime/webservices/", ResponseNamespace="http://axosoft.com/ontime/webservices/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public CustomerContact GetCustomerContactByCustomerContactId(System.Guid securityToken, int customerContactId)
        {
            object[] results = this.Invoke("GetCustomerContactByCustomerContactId", new object[] {
                        securityToken,
                        customerContactId});
            return ((CustomerContact)(results[0]));
        }

        public void GetCustomerContactByCustomerContactIdAsync(System.Guid securityToken, int customerContactId)
        {
            this.GetCustomerContactByCustomerContactIdAsync(securityToken, customerContactId, null);
        }

        public void GetCustomerContactByCustomerContactIdAsync(System.Guid securityToken, int customerContactId, object userState)
        {
            if ((this.GetCustomerContactByCustomerContactIdOperationCompleted == null))
            {
                this.GetCustomerContactByCustomerContactIdOperationCompleted = new SendOrPostCallback(this.OnGetCustomerContactByCustomerContactIdOperationCompleted);
            }
            this.InvokeAsync("GetCustomerContactByCustomerContactId", new object[] {
                        securityToken,
                        customerContactId}, this.GetCustomerContactByCustomerContactIdOperationCompleted, userState);
        }

        private void OnGetCustomerContactByCustomerContactIdOperationCompleted(object arg)
        {
            if ((this.GetCustomerContactByCustomerContactIdCompleted != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.GetCustomerContactByCustomerContactIdCompleted(this, new GetCustomerContactByCustomerContactIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("http://axosoft.com/ontime/webservices/AddCustomer", RequestNamespace="http://axosoft.com/ontime/webservices/", ResponseNamespace="http://axosoft.com/ontime/webservices/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public int AddCustomer(System.Guid securityToken, Customer customer)
        {
            object[] results = this.Invoke("AddCustomer", new object[] {
                        securityToken,
                        customer});
            return ((int)(results[0]));
        }

        public void AddCustomerAsync(System.Guid securityToken, Customer customer)
        {
            this.AddCustomerAsync(securityToken, customer, null);
        }

        public void AddCustomerAsync(System.Guid securityToken, Customer customer, object userState)
        {
            if ((this.AddCustomerOperationCompleted == null))
            {
                this.AddCustomerOperationCompleted = new SendOrPostCallback(this.OnAddCustomerOperationCompleted);
            }
            this.InvokeAsync("AddCustomer", new object[] {
                        securityToken,
                        customer}, this.AddCustomerOperationCompleted, userState);
        }

        private void OnAddCustomerOperationCompleted(object arg)
        {
            if ((this.AddCustomerCompleted != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.AddCustomerCompleted(this, new AddCustomerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("http://axosoft.com/ontime/webservices/AddCustomerContact", RequestNamespace="http://axosoft.com/ontime/webservices/", ResponseNamespace="http://axosoft.com/ontime/webservices/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public int AddCustomerContact(System.Guid securityToken, CustomerContact customerContact)
        {
            object[] results = this.Invoke("AddCustomerContact", new object[] {
                        securityToken,
                        customerContact});
            return ((int)(results[0]));
        }

        public void AddCustomerContactAsync(System.Guid securityToken, CustomerContact customerContact)
        {
            this.AddCustomerContactAsync(securityToken, customerContact, null);
        }

        public void AddCustomerContactAsync(System.Guid securityToken, CustomerContact customerContact, object userState)
        {
            if ((this.AddCustomerContactOperationCompleted == null))
            {
                this.AddCustomerContactOperationCompleted = new SendOrPostCallback(this.OnAddCustomerContactOperationCompleted);
            }
            this.InvokeAsync("AddCustomerContact", new object[] {
                        securityToken,
                        customerContact}, this.AddCustomerContactOperationCompleted, userState);
        }

        private void OnAddCustomerContactOperationCompleted(object arg)
        {
            if ((this.AddCustomerContactCompleted != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.AddCustomerContactCompleted(this, new AddCustomerContactCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("http://axosoft.com/ontime/webservices/UpdateCustomer", RequestNamespace="http://axosoft.com/ontime/webservices/", ResponseNamespace="http://axosoft.com/ontime/webservices/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void UpdateCustomer(System.Guid securityToken, Customer customer)
        {
            this.Invoke("UpdateCustomer", new object[] {
                        securityToken,
                        customer});
        }

        public void UpdateCustomerAsync(System.Guid securityToken, Customer customer)
        {
            this.UpdateCustomerAsync(securityToken, customer, null);
        }

        public void UpdateCustomerAsync(System.Guid securityToken, Customer customer, object userState)
        {
            if ((this.UpdateCustomerOperationCompleted == null))
            {
                this.UpdateCustomerOperationCompleted = new SendOrPostCallback(this.OnUpdateCustomerOperationCompleted);
            }
            this.InvokeAsync("UpdateCustomer", new object[] {
                        securityToken,
                        customer}, this.UpdateCustomerOperationCompleted, userState);
        }

        private void OnUpdateCustomerOperationCompleted(object arg)
        {
            if ((this.UpdateCustomerCompleted != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.UpdateCustomerCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("http://axosoft.com/ontime/webservices/UpdateCustomerContact", RequestNamespace="http://axosoft.com/ontime/webservices/", ResponseNamespace="http://axosoft.com/ontime/webservices/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void UpdateCustomerContact(System.Guid securityToken, CustomerContact customerContact)
        {
            this.Invoke("UpdateCustomerContact", new object[] {
                        securityToken,
                        customerContact});
        }

        public void UpdateCustomerContactAsync(System.Guid securityToken, CustomerContact customerContact)
        {
            this.UpdateCustomerContactAsync(securityToken, customerContact, null);
        }

        public void UpdateCustomerContactAsync(System.Guid securityToken, CustomerContact customerContact, object userState)
        {
            if ((this.UpdateCustomerContactOperationCompleted == null))
            {
                this.UpdateCustomerContactOperationCompleted = new SendOrPostCallback(this.OnUpdateCustomerContactOperationCompleted);
            }
            this.InvokeAsync("UpdateCustomerContact", new object[] {
                        securityToken,
                        customerContact}, this.UpdateCustomerContactOperationCompleted, userState);
        }

        private void OnUpdateCustomerContactOperationCompleted(object arg)
        {
            if ((this.UpdateCustomerContactCompleted != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.UpdateCustomerContactCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("http://axosoft.com/ontime/webservices/DeleteCustomer", RequestNamespace="http://axosoft.com/ontime/webservices/", ResponseNamespace="http://axosoft.com/ontime/webservices/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void DeleteCustomer(System.Guid securityToken, int customerId)
        {
            this.Invoke("DeleteCustomer", new object[] {
                        securityToken,
                        customerId});
        }

        public void DeleteCustomerAsync(System.Guid securityToken, int customerId)
        {
            this.DeleteCustomerAsync(securityToken, customerId, null);
        }

        public void DeleteCustomerAsync(System.Guid securityToken, int customerId, object userState)
        {
            if ((this.DeleteCustomerOperationCompleted == null))
            {
                this.DeleteCustomerOperationCompleted = new SendOrPostCallback(this.OnDeleteCustomerOperationCompleted);
            }
            this.InvokeAsync("DeleteCustomer", new object[] {
                        securityToken,
                        customerId}, this.DeleteCustomerOperationCompleted, userState);
        }

        private void OnDeleteCustomerOperationCompleted(object arg)
        {
            if ((this.DeleteCustomerCompleted != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.DeleteCustomerCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("http://axosoft.com/ontime/webservices/DeleteCustomerContact", RequestNamespace="http://axosoft.com/ontime/webservices/", ResponseNamespace="http://axosoft.com/ontime/webservices/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void DeleteCustomerContact(System.Guid securityToken, int customerContactId)
        {
            this.Invoke("DeleteCustomerContact", new object[] {
                        securityToken,
                        customerContactId});
        }

        public void DeleteCustomerContactAsync(System.Guid securityToken, int customerContactId)
        {
            this.DeleteCustomerContactAsync(securityToken, customerContactId, null);
        }

        public void DeleteCustomerContactAsync(System.Guid securityToken, int customerContactId, object userState)
        {
            if ((this.DeleteCustomerContactOperationCompleted == null))
            {
                this.DeleteCustomerContactOperationCompleted = new SendOrPostCallback(this.OnDeleteCustomerContactOperationCompleted);
            }
            this.InvokeAsync("DeleteCustomerContact", new object[] {
                        securityToken,
                        customerContactId}, this.DeleteCustomerContactOperationCompleted, userState);
        }

        private void OnDeleteCustomerContactOperationCompleted(object arg)
        {
            if ((this.DeleteCustomerContactCompleted != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.DeleteCustomerContactCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("http://axosoft.com/ontime/webservices/GetRemainingCustomerPortalLicenses", RequestNamespace="http://axosoft.com/ontime/webservices/", ResponseNamespace="http://axosoft.com/ontime/webservices/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public int GetRemainingCustomerPortalLicenses(System.Guid securityToken)
        {
            object[] results = this.Invoke("GetRemainingCustomerPortalLicenses", new object[] {
                        securityToken});
            return ((int)(results[0]));
        }

        public void GetRemainingCustomerPortalLicensesAsync(System.Guid securityToken)
        {
            this.GetRemainingCustomerPortalLicensesAsync(securityToken, null);
        }

        public void GetRemainingCustomerPortalLicensesAsync(System.Guid securityToken, object userState)
        {
            if ((this.GetRemainingCustomerPortalLicensesOperationCompleted == null))
            {
                this.GetRemainingCustomerPortalLicensesOperationCompleted = new SendOrPostCallback(this.OnGetRemainingCustomerPortalLicensesOperationCompleted);
            }
            this.InvokeAsync("GetRemainingCustomerPortalLicenses", new object[] {
                        securityToken}, this.GetRemainingCustomerPortalLicensesOperationCompleted, userState);
        }

        private void OnGetRemainingCustomerPortalLicensesOperationCompleted(object arg)
        {
            if ((this.GetRemainingCustomerPortalLicensesCompleted != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.GetRemainingCustomerPortalLicensesCompleted(this, new GetRemainingCustomerPortalLicensesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("http://axosoft.com/ontime/webservices/EncryptPassword", RequestNamespace="http://axosoft.com/ontime/webservices/", ResponseNamespace="http://axosoft.com/ontime/webservices/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string EncryptPassword(System.Guid securityToken, string password)
        {
            object[] results = this.Invoke("EncryptPassword", new object[] {
                        securityToken,
                        password});
            return ((string)(results[0]));
        }

        public void EncryptPasswordAsync(System.Guid securityToken, string password)
        {
            this.EncryptPasswordAsync(securityToken, password, null);
        }

        public void EncryptPasswordAsync(System.Guid securityToken, string password, object userState)
        {
            if ((this.EncryptPasswordOperationCompleted == null))
            {
                this.EncryptPasswordOperationCompleted = new SendOrPostCallback(this.OnEncryptPasswordOperationCompleted);
            }
            this.InvokeAsync("EncryptPassword", new object[] {
                        securityToken,
                        password}, this.EncryptPasswordOperationCompleted, userState);
        }

        private void OnEncryptPasswordOperationCompleted(object arg)
        {
            if ((this.EncryptPasswordCompleted != null))
            {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.EncryptPasswordCompleted(this, new EncryptPasswordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        public new void CancelAsync(object userState)
        {
            base.CancelAsync(userState);
        }

        private bool IsLocalFileSystemWebService(string url)
        {
            if (((url == null) 
                        || (url == string.Empty)))
            {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0)))
            {
                return true;
            }
            return false;
        }
    }
}
