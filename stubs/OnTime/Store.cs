// Stand-in for the OnTime server: users, projects and status types from OnTimeData.xml, and the
// items, customers and contacts that the services add, kept in memory.
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Services.Protocols;
using System.Xml;

namespace OnTimeStub
{
	public class Item
	{
		public int AssignedToId;
		public string Name;
		public string Description;
		public string Notes;
		public int ProjectId;
		public int StatusTypeId;
	}

	public class Defect : Item
	{
	}

	public class Feature : Item
	{
	}

	public class Task : Item
	{
	}

	public class Incident : Item
	{
		public int IncidentId;
		public int ReportedByCustomerContactId;
		public string IncidentNumber;
	}

	public class Customer
	{
		public int CustomerId;
		public string CompanyName;
		public string CompanyURL;
	}

	public class CustomerContact
	{
		public int CustomerContactId;
		public int CustomerId;
		public string FirstName;
		public string LastName;
		public string Email;
	}

	public static class Store
	{
		public static readonly List<Item> Items = new List<Item>();
		public static readonly List<Customer> Customers = new List<Customer>();
		public static readonly List<CustomerContact> Contacts = new List<CustomerContact>();
		private static XmlDocument _data;

		static XmlDocument Data
		{
			get
			{
				if (_data == null)
				{
					_data = new XmlDocument();
					_data.Load(HttpContext.Current.Server.MapPath("~/OnTimeData.xml"));
				}
				return _data;
			}
		}

		public static void Check(Guid securityToken)
		{
			if (securityToken != new Guid(Data.DocumentElement.GetAttribute("securityGuid")))
				throw new SoapException("Invalid security token.", SoapException.ClientFaultCode);
		}

		/// <summary>
		/// Adds the item and returns its id, which counts all items of every kind.
		/// </summary>
		public static int Add(Guid securityToken, Item item)
		{
			Check(securityToken);
			lock (Items)
			{
				Items.Add(item);
				return Items.Count;
			}
		}

		/// <summary>
		/// One table from the data file's elements of one name, with typed columns.
		/// </summary>
		public static DataSet Table(Guid securityToken, string element, string tableName, params string[] columns)
		{
			Check(securityToken);
			DataTable table = new DataTable(tableName);
			foreach (string column in columns)
			{
				string[] parts = column.Split(':');
				table.Columns.Add(parts[0], parts[2] == "int" ? typeof(int) : parts[2] == "bool" ? typeof(bool) : typeof(string));
			}
			foreach (XmlElement e in Data.DocumentElement.SelectNodes(element))
			{
				DataRow row = table.NewRow();
				foreach (string column in columns)
				{
					string[] parts = column.Split(':');
					row[parts[0]] = Convert.ChangeType(e.GetAttribute(parts[1]), table.Columns[parts[0]].DataType);
				}
				table.Rows.Add(row);
			}
			DataSet ds = new DataSet();
			ds.Tables.Add(table);
			return ds;
		}
	}
}
