namespace VelneTia.DataLayer
{
	#region Using Directives

	using System;

	#endregion

	/// <summary>
	/// Keyboard shortcut used to make specific text easier for operators to send.
	/// For instance, "Please go to http://www.google.com" can be sent with ctrl+shift+8 instead of typing.
	/// </summary>
	public struct Shortcut : IComparable<Shortcut>
	{
		#region Fields

		/// <summary>
		/// False for a default-constructed struct, such as the result of a failed List.Find, which
		/// is how an empty value can be told apart from a real shortcut.
		/// </summary>
		private bool _isInitialized;
		private string _hotkey;
		private string _text;

		#endregion

		#region Properties

		/// <summary>
		/// Indicates if this structure is empty or has valid values.
		/// </summary>
		public bool IsInitialized
		{
			get { return _isInitialized; }
			set { _isInitialized = value; }
		}

		/// <summary>
		/// This is the alphanumeric key that will replace the number 8 in the keyboard combination Control + Shift + 8.
		/// </summary>
		public string Hotkey {
			get { return _hotkey; }
			set { _hotkey = value; }
		}

		/// <summary>
		/// Text that will be sent as chat.
		/// </summary>
		public string Text
		{
			get { return _text; }
			set { _text = value; }
		}

		#endregion

		#region Constructors

		public Shortcut(string hotkey, string text)
		{
			_hotkey = hotkey;
			// Stored text is HTML-encoded in the file, so it is decoded here. Text that is passed
			// in unencoded is decoded too.
			_text = System.Web.HttpUtility.HtmlDecode(text);
			_isInitialized = true;
		}

		#endregion

		#region IComparable Members

		/// <summary>
		/// Compares the Hotkey of the Shortcut structure.
		/// </summary>
		/// <param name="other">
		/// Sort in Ascending order.
		/// </param>
		public int CompareTo(Shortcut other) { return _hotkey.CompareTo(other.Hotkey); }

		#endregion
	}
}
