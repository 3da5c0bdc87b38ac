// Stand-in for the OnTime server's SOAP services: only the operations that the plugin calls.
using System;
using System.Data;
using System.Web.Services;

namespace OnTimeStub
{
	public static class Soap
	{
		public const string Namespace = "http://axosoft.com/ontime/webservices/";
	}

	[WebService(Namespace = Soap.Namespace)]
	public class DefectService : WebService
	{
		[WebMethod]
		public int AddDefect(Guid securityToken, Defect defect)
		{
			return Store.Add(securityToken, defect);
		}
	}

	[WebService(Namespace = Soap.Namespace)]
	public class FeatureService : WebService
	{
		[WebMethod]
		public int AddFeature(Guid securityToken, Feature feature)
		{
			return Store.Add(securityToken, feature);
		}
	}

	[WebService(Namespace = Soap.Namespace)]
	public class TaskService : WebService
	{
		[WebMethod]
		public int AddTask(Guid securityToken, Task task)
		{
			return Store.Add(securityToken, task);
		}
	}

	[WebService(Namespace = Soap.Namespace)]
	public class IncidentService : WebService
	{
		[WebMethod]
		public int AddIncident(Guid securityToken, Incident incident)
		{
			incident.IncidentId = Store.Add(securityToken, incident);
			incident.IncidentNumber = "INC-" + incident.IncidentId.ToString("0000");
			return incident.IncidentId;
		}

		[WebMethod]
		public Incident GetByIncidentId(Guid securityToken, int incidentId)
		{
			Store.Check(securityToken);
			lock (Store.Items)
				return Store.Items.Find(i => i is Incident && ((Incident)i).IncidentId == incidentId) as Incident;
		}
	}

	[WebService(Namespace = Soap.Namespace)]
	public class ProjectService : WebService
	{
		[WebMethod]
		public DataSet GetAllProjects(Guid securityToken)
		{
			return Store.Table(securityToken, "project", "Projects", "ProjectId:id:int", "ParentId:parentId:int", "Name:name:string", "IsActive:active:bool");
		}
	}

	[WebService(Namespace = Soap.Namespace)]
	public class TypeService : WebService
	{
		[WebMethod]
		public DataSet GetStatusTypes(Guid securityToken)
		{
			return Store.Table(securityToken, "statusType", "StatusTypes", "StatusTypeId:id:int", "Name:name:string");
		}
	}

	[WebService(Namespace = Soap.Namespace)]
	public class UserService : WebService
	{
		[WebMethod]
		public DataSet GetAllUsers(Guid securityToken)
		{
			return Store.Table(securityToken, "user", "Users", "UserId:id:int", "FirstName:firstName:string", "LastName:lastName:string", "IsActive:active:bool");
		}
	}

	[WebService(Namespace = Soap.Namespace)]
	public class CustomerService : WebService
	{
		[WebMethod]
		public Customer GetCustomerByCustomerId(Guid securityToken, int customerId)
		{
			Store.Check(securityToken);
			lock (Store.Customers)
				return Store.Customers.Find(c => c.CustomerId == customerId);
		}

		[WebMethod]
		public CustomerContact GetCustomerContactByCustomerContactId(Guid securityToken, int customerContactId)
		{
			Store.Check(securityToken);
			lock (Store.Customers)
				return Store.Contacts.Find(c => c.CustomerContactId == customerContactId);
		}

		[WebMethod]
		public int AddCustomer(Guid securityToken, Customer customer)
		{
			Store.Check(securityToken);
			lock (Store.Customers)
			{
				customer.CustomerId = Store.Customers.Count + 1;
				Store.Customers.Add(customer);
				return customer.CustomerId;
			}
		}

		[WebMethod]
		public int AddCustomerContact(Guid securityToken, CustomerContact customerContact)
		{
			Store.Check(securityToken);
			lock (Store.Customers)
			{
				customerContact.CustomerContactId = Store.Contacts.Count + 1;
				Store.Contacts.Add(customerContact);
				return customerContact.CustomerContactId;
			}
		}

		/// <summary>
		/// Every customer and contact, each flagged whether the term is in its names or email;
		/// contacts are related to their customers.
		/// </summary>
		[WebMethod]
		public DataSet SearchCustomers(Guid securityToken, string searchTerm)
		{
			Store.Check(securityToken);
			Func<string, bool> matches = s => !string.IsNullOrEmpty(searchTerm) && s != null && s.IndexOf(searchTerm, StringComparison.OrdinalIgnoreCase) > -1;
			DataSet ds = new DataSet();
			DataTable customers = ds.Tables.Add("Customers");
			customers.Columns.Add("CustomerId", typeof(int));
			customers.Columns.Add("CompanyName", typeof(string));
			customers.Columns.Add("CustomerIsMatch", typeof(bool));
			DataTable contacts = ds.Tables.Add("CustomerContacts");
			contacts.Columns.Add("CustomerContactId", typeof(int));
			contacts.Columns.Add("CustomerId", typeof(int));
			contacts.Columns.Add("FirstName", typeof(string));
			contacts.Columns.Add("LastName", typeof(string));
			contacts.Columns.Add("Email", typeof(string));
			contacts.Columns.Add("ContactIsMatch", typeof(bool));
			lock (Store.Customers)
			{
				foreach (Customer c in Store.Customers)
					customers.Rows.Add(c.CustomerId, c.CompanyName, matches(c.CompanyName));
				foreach (CustomerContact c in Store.Contacts)
					contacts.Rows.Add(c.CustomerContactId, c.CustomerId, c.FirstName, c.LastName, c.Email,
						matches(c.FirstName) || matches(c.LastName) || matches(c.Email));
			}
			ds.Relations.Add(customers.Columns["CustomerId"], contacts.Columns["CustomerId"]);
			return ds;
		}
	}
}
