// Stand-in for the commercial BTIS.MetaDraw drawing control: event arguments, delegates, the
// control's exception and the cursor picture.
using System;
using System.Drawing;

namespace BTIS.MetaDraw
{
	public class ChangeEventArgs : EventArgs
	{
		public ChangeEventArgs(ChangeType type) { Type = type; }
		public ChangeType Type { get; private set; }
	}

	public class HotSpotEventArgs : EventArgs
	{
		public HotSpotEventArgs(HotSpot state) { State = state; }
		public HotSpot State { get; private set; }
	}

	public class HitObjectEventArgs : EventArgs
	{
	}

	public delegate void ChangeEventHandler(object sender, ChangeEventArgs e);
	public delegate void HotSpotEventHandler(object sender, HotSpotEventArgs e);
	public delegate void HitObjectEventHandler(object sender, HitObjectEventArgs e);

	public class CMetaDrawException : Exception
	{
		// The control's error codes: a file that cannot be written, and a handle that names no object.
		public const int FileInUse = -2147198478;
		public const int InvalidHandle = -2147198502;

		public CMetaDrawException(int code, string message) : base(message) { Code = code; }
		public int Code { get; private set; }
	}

	public class MDPicture
	{
		public MDPicture(Icon icon) { Icon = icon; }
		public Icon Icon { get; private set; }
	}
}

namespace BTIS.MetaDraw2
{
	// The second-generation namespace of the control; the program only imports it.
	public static class NamespaceMarker
	{
	}
}
