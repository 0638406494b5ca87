/*
 * Base class for new-object wizard extensions of the directory admin tool, built on the property
 * sheet base. The host calls Initialize, whose wizard title and container name later fill empty
 * page titles and each page's header path. SetObject wraps the new object as the shared _data that
 * OnPageCreated gives every page. At pre-commit, WriteData has each page apply changes.
 * GetSummaryInfo joins the page summaries, and OnError shows the host's error.
 */
namespace LordeTo.UI
{
	using System;
	using System.DirectoryServices;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;

	using ActiveDs;

	using LordeTo.Binding;
	using LordeTo.Properties;
	using LordeTo.Native;


	public abstract class WizardExtensionBase : PropertySheetBase, IDsAdminNewObjExt
	{
		protected string _wizardTitle;

		protected string _contentDisplayName;

		protected WizardExtensionBase(params Type[] pageTypes)
			: base(pageTypes)
		{
		}

		protected override PropertyPageWrapper CreateWrapper(string title, Type pageType, Data data)
		{
			// Pages without their own title show the host-supplied wizard title.
			if (string.IsNullOrEmpty(title))
				title = _wizardTitle;
			return base.CreateWrapper(title, pageType, data);
		}

		public override void OnPageCreated(PropertyPageBase page)
		{
			base.OnPageCreated(page);
			((WizardPageBase)page).Header.SetCreatePath(_contentDisplayName);
			// Every page gets the same DataNewObject created in SetObject, so all pages edit one
			// shared object.
			page.Data = _data;
		}

		#region IDsAdminNewObjExt methods

		public void GetSummaryInfo([MarshalAs(UnmanagedType.BStr)] out string pBstrText)
		{
			// Each non-blank summary is prefixed with a newline, so pages with "A" and "B" give
			// "\nA\nB"; with no summaries the result is empty.
			var text = "";
			foreach (PropertyPageBase page in _pages)
			{
				string info = ((WizardPageBase)page).SummaryInfo;
				if (!string.IsNullOrWhiteSpace(info))
					text += "\n" + info;
			}
			pBstrText = text;
		}

		public virtual void Initialize(IntPtr pADsContainerObj, IntPtr pADsCopySource, string lpszClassName, IDsAdminNewObj pDsAdminNewObj, IntPtr pDispInfo)
		{
			// The host's struct is copied into managed memory, and only its title and container
			// name are kept.
			var dispInfo = (DSA_NEWOBJ_DISPINFO)Marshal.PtrToStructure(pDispInfo, typeof(DSA_NEWOBJ_DISPINFO));
			_wizardTitle = dispInfo.lpszWizTitle;
			_contentDisplayName = dispInfo.lpszContDisplayName;
		}

		public virtual void OnError(IntPtr hWnd, IntPtr hr, DSA_NEWOBJ_CTX uContext)
		{
			var errorCode = hr.ToInt64();
			// This HRESULT gets the name-in-use message. All other codes show the system text. Only
			// the low 32 bits hold it, whether the upper ones come sign-extended or not.
			if ((int)errorCode == unchecked((int)0x80071392))
			{
				MessageBox.Show(Resources.NameInUse_Message, Resources.NameInUse_Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else
			{
				// The exception is created only to get the system message text for the HRESULT and
				// is never thrown.
				var ex = Marshal.GetExceptionForHR((int)errorCode);
				MessageBox.Show(ex.Message, null, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		public void SetObject(IADs pADsObj)
		{
			_data = new DataNewObject(pADsObj);
		}

		public virtual void WriteData(IntPtr hWnd, DSA_NEWOBJ_CTX uContext)
		{
			// Any context other than PRECOMMIT does nothing here.
			if (uContext == DSA_NEWOBJ_CTX.PRECOMMIT)
				// pages should be saved to cache here
				foreach (PropertyPageBase page in _pages)
					page.ApplyChanges(false);
		}

		#endregion
	}

}
