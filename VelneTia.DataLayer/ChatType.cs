/*
 * Lifecycle states for a chat, each pinned to a fixed integer value.
 */
namespace VelneTia.DataLayer
{
	public enum ChatType
	{
		Pending = 0,
		Current = 1,
		Ended = 2,
		Abandoned = 3
	}
}
