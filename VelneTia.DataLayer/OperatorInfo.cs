/*
 * Tracks one operator's login state and a list of present-time intervals. Construction and
 * LoginOperator each open a new interval, and LogoutOperator closes the last one at the current
 * time. Custom serialization stores only a version number, the user name and the intervals as
 * nested SOAP text. After deserializing, LoggedIn and Away are false and LastCheckinDateTime is
 * the time of deserialization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VelneTia.DataLayer
{
	[Serializable]
	public sealed class OperatorInfo : ISerializable
	{
		public OperatorInfo(string userName)
		{
			this.UserName = userName;
			PresentTimes.Add(new OperatorPresentTime());
			this.LoggedIn = true;
		}
		private bool _away;

		public bool Away
		{
			get { return _away; }
			set { _away = value; }
		}

		public void LogoutOperator()
		{
			System.Diagnostics.Trace.WriteLine(String.Format("Logging out {0}...", this.UserName));
			this.LoggedIn = false;
			// Closes only the most recent interval. An empty PresentTimes list makes the index -1
			// and throws.
			PresentTimes[PresentTimes.Count - 1].EndTime = DateTime.Now;
		}

		public void LoginOperator()
		{
			this.LoggedIn = true;
			PresentTimes.Add(new OperatorPresentTime());
		}

		public string UserName = String.Empty;
		public bool LoggedIn = false;
		public DateTime LastCheckinDateTime = DateTime.Now;
		public List<OperatorPresentTime> PresentTimes = new List<OperatorPresentTime>(10);

		public OperatorInfo(SerializationInfo info, StreamingContext context)
		{
			info.GetInt32("Version");
			this.UserName = info.GetString("UserName");
			string presentTimes = info.GetString("PresentTimes");
			PresentTimes.AddRange(Utils.SoapDeserialize<OperatorPresentTime[]>(presentTimes));
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Version", 1, typeof(Int32));
			info.AddValue("UserName", this.UserName);
            info.AddValue("PresentTimes", Utils.SoapSerialize<OperatorPresentTime[]>(PresentTimes.ToArray()));
		}
	}
}
