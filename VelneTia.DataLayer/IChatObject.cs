using System.Collections.Generic;

namespace VelneTia.Plugins
{
	/// <summary>
	/// The chat as a plugin sees it.
	/// </summary>
	public interface IChatObject
	{
		string RequestorName { get; }
		string ChatSubject { get; }
		List<string> ChatTranscript { get; }
	}
}
