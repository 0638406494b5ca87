/*
 * Interop declarations for the property sheet page structure and for the shell and new-object
 * wizard COM interfaces. COM calls methods by vtable slot and the struct is marshaled by field
 * order, so the order of members here must match the native definitions.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace LordeTo.Native
{
	/// <summary>
	/// http://msdn.microsoft.com/en-us/library/bb774548.aspx; strings and the template are
	/// pointers that the wrapper keeps alive for the page's life.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct PROPSHEETPAGE
	{
		/// <summary>
		/// Must hold the marshaled size of this struct before it is handed to the native side.
		/// </summary>
		public int dwSize;
		public PSP dwFlags;
		public IntPtr hInstance;
		public IntPtr pResource;
		public IntPtr hIcon;
		public IntPtr pszTitle;
		/// <summary>
		/// The delegate is marshaled as a function pointer and must stay referenced for the page's
		/// life, or garbage collection frees it.
		/// </summary>
		public DialogProc pfnDlgProc;
		public IntPtr lParam;
		public IntPtr pfnCallback;
		public IntPtr pcRefParent;
		public IntPtr pszHeaderTitle;
		public IntPtr pszHeaderSubTitle;
	}

	/// <summary>
	/// http://msdn.microsoft.com/en-us/library/bb760411.aspx
	/// </summary>
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("f2573587-e6fc-11d2-82af-00c04f68928b")]
	public interface IDsAdminNewObj
	{
		/// <summary>
		/// Enables or disables Next and Finish for the page at nCurrIndex among the pages shown.
		/// </summary>
		void SetButtons(uint nCurrIndex, [MarshalAs(UnmanagedType.Bool)] bool bValid);
		/// <summary>
		/// Returns the wizard's total page count and where this extension's pages start.
		/// </summary>
		void GetPageCounts(out int pnTotal, out int pnStartIndex);
	}

	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("000214E8-0000-0000-C000-000000000046")]
	public interface IShellExtInit
	{
		void Initialize(IntPtr pidlFolder, IDataObject pDataObj, IntPtr hKeyProgID);
	}

	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("000214E9-0000-0000-C000-000000000046")]
	public interface IShellPropSheetExt
	{
		/// <summary>
		/// pfnAddPage is a callback to call once per created page handle, passing lParam back
		/// unchanged.
		/// </summary>
		void AddPages(IntPtr pfnAddPage, IntPtr lParam);
		void ReplacePage(uint uPageID, IntPtr pfnReplaceWith, IntPtr lParam);
	}
}
