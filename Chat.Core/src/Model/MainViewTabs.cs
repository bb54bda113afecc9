/*
 * Numbers the three main view tabs explicitly from 0 to 2.
 */
namespace Chat.Core.Model
{
	public enum MainViewTabs
	{
		Threads = 0,
		Directory = 1,
		Settings = 2
	}
}
