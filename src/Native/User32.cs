/*
 * Declares the user32 messages and calls used to host a managed page in a native dialog:
 * reparenting it, fitting it to the client area, messaging the sheet and setting a dialog's
 * result.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace LordeTo.Native
{
	public static class User32
	{
		public const uint WM_INITDIALOG = 0x0110;
		public const uint WM_NOTIFY = 0x004E;
		public const uint WM_SIZE = 0x0005;
		/// <summary>
		/// Index given to SetWindowLongPtr to set the value a dialog procedure returns for a
		/// notification, such as the apply result.
		/// </summary>
		public const int DWL_MSGRESULT = 0;

		/// <summary>
		/// Registers the clipboard format by name, as the native call does; also works where
		/// user32 is not at hand.
		/// </summary>
		public static int RegisterClipboardFormat(string format)
		{
			// GetFormat registers a new name and returns its id; the same name gives the same id
			// again.
			return DataFormats.GetFormat(format).Id;
		}

		[DllImport("user32.dll")]
		public static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

		[DllImport("user32.dll")]
		public static extern IntPtr GetParent(IntPtr hWnd);

		[DllImport("user32.dll")]
		public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll")]
		public static extern IntPtr SetWindowLongPtr(IntPtr hWnd, int nIndex, IntPtr dwNewLong);

		[DllImport("user32.dll")]
		public static extern bool GetClientRect(IntPtr hWnd, out RECT lpRect);

		public struct RECT
		{
			public int left, top, right, bottom;
		}
	}
}
