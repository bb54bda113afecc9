/*
 * Color stored as three byte channels, each 0 to 255.
 */
namespace Chat.Core
{
	public struct ChatColor
	{
		public byte Red;
		public byte Green;
		public byte Blue;

		public ChatColor(byte r, byte g, byte b)
		{
			Red = r;
			Green = g;
			Blue = b;
		}
	}
}
