/*
 * Holds one operator login interval, started at construction; an EndTime still at
 * DateTime.MinValue marks the interval as open. When serialized, an open interval gets the current
 * time as its end, so it reloads as closed.
 */
using System;
using System.Runtime.Serialization;

namespace VelneTia.DataLayer
{
	[Serializable]
	public sealed class OperatorPresentTime : ISerializable
	{
		public OperatorPresentTime()
		{
			StartTime = DateTime.Now;
		}

		public OperatorPresentTime(SerializationInfo info, StreamingContext context)
		{
			StartTime = info.GetDateTime("StartTime");
			EndTime = info.GetDateTime("EndTime");
		}

		public DateTime StartTime;
		public DateTime EndTime;

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Round-trip text, as in Chat.GetObjectData.
			info.AddValue("StartTime", StartTime.ToString("o"));
			info.AddValue("EndTime", (EndTime > DateTime.MinValue ? EndTime : DateTime.Now).ToString("o"));
		}
	}
}
