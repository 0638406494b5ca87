using System;
using System.Runtime.InteropServices;

using LordeTo.Binding;
using LordeTo.Native;

namespace LordeTo.UI
{
	/// <summary>
	/// One page in the native property sheet: a PROPSHEETPAGE over an in-memory dialog template
	/// whose dialog procedure hosts the managed page. CreatePage and Apply are the managed part,
	/// which the dialog procedure calls.
	/// </summary>
	public class PropertyPageWrapper
	{
		private const int WS_CHILD = 0x40000000;
		private const int DS_CONTROL = 0x0400;

		private readonly PropertySheetBase _sheet;
		private readonly string _title;
		private readonly Type _pageType;
		private readonly Data _data;
		// Kept here, so the native side's pointers stay valid for the page's life.
		private readonly DialogProc _dialogProc;
		private IntPtr _template;
		private IntPtr _titlePtr;
		private IntPtr _hwndPage;

		public PropertyPageWrapper(PropertySheetBase sheet, string title, Type pageType, Data data)
		{
			_sheet = sheet;
			_title = title;
			_pageType = pageType;
			_data = data;
			_dialogProc = DialogProcedure;
		}

		public string Title => _title;

		public PropertyPageBase Page { get; private set; }

		/// <summary>
		/// Creates the page, hands it the data and tells the sheet.
		/// </summary>
		public PropertyPageBase CreatePage()
		{
			Page = (PropertyPageBase)Activator.CreateInstance(_pageType);
			if (_data != null)
				Page.Data = _data;
			_sheet.OnPageCreated(Page);
			Page.DirtyChanged += Page_DirtyChanged;
			return Page;
		}

		/// <summary>
		/// Applies the page; a wizard's page keeps its values for the wizard to commit.
		/// </summary>
		public bool Apply()
		{
			return Page.ApplyChanges(!(_sheet is WizardExtensionBase));
		}

		public IntPtr CreateNativePage()
		{
			// DLGTEMPLATE (style, extended style, no items, position and size in dialog units),
			// then empty menu, class and title.
			_template = Marshal.AllocHGlobal(24);
			var template = new short[12];
			Marshal.Copy(template, 0, _template, template.Length);
			Marshal.WriteInt32(_template, 0, WS_CHILD | DS_CONTROL);
			Marshal.WriteInt16(_template, 14, 252);
			Marshal.WriteInt16(_template, 16, 218);

			var flags = PSP.DLGINDIRECT;
			if (!string.IsNullOrEmpty(_title))
			{
				_titlePtr = Marshal.StringToHGlobalUni(_title);
				flags |= PSP.USETITLE;
			}

			var page = new PROPSHEETPAGE
			{
				dwSize = Marshal.SizeOf(typeof(PROPSHEETPAGE)),
				dwFlags = flags,
				pResource = _template,
				pszTitle = _titlePtr,
				pfnDlgProc = _dialogProc,
			};
			return ComCtl32.CreatePropertySheetPage(ref page);
		}

		private bool DialogProcedure(IntPtr hwndDlg, uint uMsg, IntPtr wParam, IntPtr lParam)
		{
			switch (uMsg)
			{
				case User32.WM_INITDIALOG:
					_hwndPage = hwndDlg;
					CreatePage();
					User32.SetParent(Page.Handle, hwndDlg);
					FitPage();
					Page.Show();
					return true;
				case User32.WM_SIZE:
					if (Page != null)
						FitPage();
					return false;
				case User32.WM_NOTIFY:
					var header = (NMHDR)Marshal.PtrToStructure(lParam, typeof(NMHDR));
					switch ((PSN)(int)header.code)
					{
						case PSN.APPLY:
							var result = Apply() ? PSNRET.NOERROR : PSNRET.INVALID_NOCHANGEPAGE;
							User32.SetWindowLongPtr(hwndDlg, User32.DWL_MSGRESULT, (IntPtr)(int)result);
							return true;
						case PSN.SETACTIVE:
							if (_sheet is WizardExtensionBase)
								User32.SendMessage(User32.GetParent(hwndDlg), (int)PSM.SETWIZBUTTONS, IntPtr.Zero, (IntPtr)(PSWIZB.BACK | PSWIZB.NEXT));
							User32.SetWindowLongPtr(hwndDlg, User32.DWL_MSGRESULT, IntPtr.Zero);
							return true;
					}
					return false;
			}
			return false;
		}

		private void FitPage()
		{
			User32.RECT rect;
			User32.GetClientRect(_hwndPage, out rect);
			Page.SetBounds(0, 0, rect.right - rect.left, rect.bottom - rect.top);
		}

		private void Page_DirtyChanged(object sender, EventArgs e)
		{
			if (_hwndPage != IntPtr.Zero && Page.IsDirty)
				User32.SendMessage(User32.GetParent(_hwndPage), (int)PSM.CHANGED, _hwndPage, IntPtr.Zero);
		}
	}
}
