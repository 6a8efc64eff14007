/*
 * Plays a Windows system sound through user32 MessageBeep; Beep forwards the chosen
 * MessageBeepType and discards the success flag that comes back.
 */
using System.Runtime.InteropServices;

namespace Misc
{
	/// <summary>
	/// Summary description for MessageBeepImpl.
	/// </summary>
	public class MessageBeepImpl
	{
		[DllImport("user32.dll", SetLastError=true)]
		public static extern bool MessageBeep(MessageBeepType type);

		public static void Beep(MessageBeepType type)
		{
			MessageBeep(type);
		}

		public enum MessageBeepType
		{
			Default     = -1,
			Ok          = 0x00000000,
			Error       = 0x00000010,
			Question    = 0x00000020,
			Warning     = 0x00000030,
			Information = 0x00000040,
		}
	}
}
