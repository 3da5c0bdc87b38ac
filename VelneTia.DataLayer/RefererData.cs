/*
 * Pairs a referring URL with the number of chats that came from it, as built by
 * Utils.GetRefererData. CompareTo orders by Count descending, so List.Sort puts the most frequent
 * referer first; equal counts compare as 0.
 */
using System;

namespace VelneTia.DataLayer
{
	public sealed class RefererData : IComparable<RefererData>
	{
        public RefererData(String url, Int32 count)
        {
            _url = url;
            _count = count;
        }

		private string _url;
		private int _count;

		public string Url
		{
			get { return _url; }
			set { _url = value; }
		}

		public int Count
		{
			get { return _count; }
			set { _count = value; }
		}

	    #region IComparable<RefererData> Members

	    public int CompareTo(RefererData other)
	    {
	        if (other.Count == Count)
	        {
	            return 0;
	        }

	        if (other.Count > Count)
	        {
	            return 1;
	        }

	        return -1;
	    }

	    #endregion
	}
}
