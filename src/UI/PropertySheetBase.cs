using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

using LordeTo.Binding;
using LordeTo.Install;
using LordeTo.Native;

namespace LordeTo.UI
{
	/// <summary>
	/// A property sheet extension: reads the selected objects from the console and adds one page
	/// per page type to the object's property sheet.
	/// </summary>
	[ComVisible(true)]
	public abstract class PropertySheetBase : IShellExtInit, IShellPropSheetExt
	{
		private readonly Type[] _pageTypes;
		private readonly List<PropertyPageWrapper> _wrappers = new List<PropertyPageWrapper>();
		protected Data _data;
		protected readonly List<PropertyPageBase> _pages = new List<PropertyPageBase>();

		protected PropertySheetBase(params Type[] pageTypes)
		{
			_pageTypes = pageTypes;
		}

		void IShellExtInit.Initialize(IntPtr pidlFolder, IDataObject pDataObj, IntPtr hKeyProgID)
		{
			_data = DataDirectoryEntry.FromDataObject(pDataObj);
		}

		/// <summary>
		/// One wrapper per page type; none when several objects are selected and the sheet's
		/// ADRegister (or else the default in Constants) does not allow editing them together.
		/// </summary>
		public IEnumerable<PropertyPageWrapper> CreateWrappers()
		{
			var register = (ADRegisterAttribute)Attribute.GetCustomAttribute(GetType(), typeof(ADRegisterAttribute));
			if (_data != null && _data.Kind == DataKind.Multi && !(register?.MultiEdit ?? Constants.Global.MULTI_EDIT))
				return new PropertyPageWrapper[0];

			var wrappers = _pageTypes.Select(type => CreateWrapper(new ComponentResourceManager(type).GetString("$this.Text"), type, _data)).ToList();
			_wrappers.AddRange(wrappers);
			return wrappers;
		}

		public void AddPages(IntPtr pfnAddPage, IntPtr lParam)
		{
			var addPage = (LPFNSVADDPROPSHEETPAGE)Marshal.GetDelegateForFunctionPointer(pfnAddPage, typeof(LPFNSVADDPROPSHEETPAGE));
			foreach (var wrapper in CreateWrappers())
				addPage(wrapper.CreateNativePage(), lParam);
		}

		void IShellPropSheetExt.ReplacePage(uint uPageID, IntPtr pfnReplaceWith, IntPtr lParam)
		{
		}

		protected virtual PropertyPageWrapper CreateWrapper(string title, Type pageType, Data data)
		{
			return new PropertyPageWrapper(this, title, pageType, data);
		}

		public virtual void OnPageCreated(PropertyPageBase page)
		{
			_pages.Add(page);
		}
	}
}
