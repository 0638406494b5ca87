using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace LordeTo.Native
{

    /// <summary>
    /// Callback signature used to hand created pages back to the host.
    /// </summary>
    public delegate void AddPageCallback(IntPtr handle, IntPtr lParam);

    //For a complete list of structures, defines, enums, or messages defined in Prsht.h, see Windows Userinterface Structures (http://msdn.microsoft.com/en-us/library/aa380586(v=VS.85).aspx).
    public enum PSP: uint
    {
        DEFAULT = 0x00000000,
        DLGINDIRECT = 0x00000001,
        USEHICON = 0x00000002,
        USEICONID = 0x00000004,
        USETITLE = 0x00000008,
        RTLREADING = 0x00000010,
        HASHELP = 0x00000020,
        USEREFPARENT = 0x00000040,
        USECALLBACK = 0x00000080,
        PREMATURE = 0x00000400,
        HIDEHEADER = 0x00000800,
        USEHEADERTITLE = 0x00001000,
        USEHEADERSUBTITLE = 0x00002000,
    }

    public static class ComCtl32
    {
        /// <summary>
        /// CharSet.Auto picks the wide variant on current Windows, so the page structure's strings
        /// must marshal to match.
        /// </summary>
        [DllImport("Comctl32.DLL", CharSet = CharSet.Auto)]
        public static extern IntPtr CreatePropertySheetPage(ref PROPSHEETPAGE page);
    }

    /// <summary>
    /// Return true when the message was handled.
    /// </summary>
    public delegate bool DialogProc(IntPtr hwndDlg, uint uMsg, IntPtr wParam, IntPtr lParam);

    public delegate int LPFNSVADDPROPSHEETPAGE(IntPtr psp, IntPtr lParam);

    public struct POINT
    { public int x; public int y; }

    /// <summary>
    /// Contains information about a notification message for a property sheet page.
    /// http://msdn.microsoft.com/en-us/library/bb760363.aspx
    /// </summary>
    public struct PSHNOTIFY
    {
        public NMHDR hdr;
        public IntPtr lParam;
    };


    /// <summary>
    /// Field order and types must match the native header for the notification to marshal
    /// correctly.
    /// </summary>
    public struct NMHDR
    {
        public IntPtr hwndFrom;
        public IntPtr idFrom;
        public uint code;
    };

    /// <summary>
    /// The PSCALLBACK enumeration values are passed as the uMsg parameter to the PropSheetCallback, which is an application-defined function specified in the PSH_USECALLBACK flag.
    /// </summary>
    public enum PSPCB : uint
    {
        ADDREF = 0, //Notify the page that it has been added to a property sheet. The page can increment a reference count in its PROPSHEETPAGE structure. 
        RELEASE = 1, //Notify the page that it is about to be deleted. The page can release any memory it has allocated for the PROPSHEETPAGE structure. 
        CREATE = 2, //Notify the page that its dialog box is about to be created. The page can use the given dialog box handle to change the dialog box or subclass controls. 
    }

    public delegate uint PropSheetCallback(IntPtr hwnd, uint uMsg, IntPtr ppsp);

    /// <summary>
    /// http://msdn.microsoft.com/en-us/library/bb760362.aspx
    /// </summary>
    public enum PSN : int
    {
        /// <summary>
        /// Notification codes count down from FIRST, so each later code is more negative, e.g.
        /// APPLY is -202.
        /// </summary>
        FIRST = -200,
        LAST = -299,
        SETACTIVE = FIRST - 0,
        KILLACTIVE = FIRST - 1,
        APPLY = FIRST - 2,
        RESET = FIRST - 3,
        HELP = FIRST - 5,
        WIZBACK = FIRST - 6,
        WIZNEXT = FIRST - 7,
        WIZFINISH = FIRST - 8,
        QUERYCANCEL = FIRST - 9,
        // http://msdn.microsoft.com/en-us/library/bb760362.aspx says 210-212 is PSN_ITEMCHANGING, PSN_ITEMCHANGED, PSN_ITEMCHANGED
        // and 213-214 is PSN_QUERYINITIALFOCUS, PSN_TRANSLATEACCELERATOR
        // but /Library/Frameworks/Mono.framework/Versions/2.10.8.1/include/prsht.h say otherwise 
        GETOBJECT = FIRST - 10,
        TRANSLATEACCELERATOR = FIRST - 12,
        QUERYINITIALFOCUS = FIRST - 13,
    };

    // http://msdn.microsoft.com/en-us/library/bb773169.aspx
    public enum PSM : int
    {
        /// <summary>
        /// Sent to the sheet with the page handle to enable Apply.
        /// </summary>
        CHANGED = 0x468, //Changes the state of an existing page to indicate that it has valid property sheet data. This causes the property sheet to enable the Apply button. The wParam parameter contains a handle to the page that has valid data.
        UNCHANGED = 0x46d,
        SETWIZBUTTONS = 0x470,
        ENABLEWIZBUTTONS = 0x48B,
    }

    //enum PSNRET in prsht.et
    // http://msdn.microsoft.com/en-us/library/bb760493.aspx
    // Use SetWindowLong(hwndPage, DWL_MSGRESULT, retvalue) to set the return value in the notification messages. 
    public enum PSNRET : uint
    {
        NOERROR = 0,
        /// <summary>
        /// Returned from PSN_APPLY to refuse the apply.
        /// </summary>
        INVALID = 1, //1 for PSN_APPLY 
        INVALID_NOCHANGEPAGE = 2, //2 for PSN_APPLY
        MESSAGEHANDLED = 3, // is PSNRET_MESSAGEHANDLED  (PSN_TRANSLATEACCELERATOR PSN_QUERYINITIALFOCUS)
    }

    //http://msdn.microsoft.com/en-us/library/bb760413.aspx
    public enum DSA_NEWOBJ_CTX : uint
    {
        /// <summary>
        /// Contexts arrive in this order during object creation; POSTCOMMIT comes even when
        /// creation failed.
        /// </summary>
        PRECOMMIT = 0x1, // all pages have returned true to PSN_APPLY
        COMMIT = 0x2, // object is created.  Page should create the object in this context
        POSTCOMMIT = 0x3, // modification is completed. This does not mean that the modification succeed
        CLEANUP = 0x4, // wizard closed
    }

    /// <summary>
    /// http://msdn.microsoft.com/en-us/library/bb760413.aspx
    /// IDsAdminNewObjExt is not in the Public Interop Assemblies
    /// </summary>
    [
     ComImport,
     InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
     Guid("6088EAE2-E7BF-11d2-82AF-00C04F68928B")
    ]
    public interface IDsAdminNewObjExt
    {
        /// <summary>
        /// Method order must match the native vtable because the interface is IUnknown-based;
        /// reordering breaks every call.
        /// </summary>
        void Initialize(IntPtr pADsContainerObj, IntPtr pADsCopySource, string lpszClassName, IDsAdminNewObj pDsAdminNewObj, /* PDSDADSOBJECTINFO */ IntPtr pDispInfo);
        void AddPages(/* LPFNSVADDPROPSHEETPAGE */ [In] IntPtr pfnAddPage, [In] IntPtr lParam);
        void SetObject(ActiveDs.IADs pADsObj);
        /// <summary>
        /// Called once for each creation context, so work must be keyed on uContext.
        /// </summary>
        void WriteData(/* HWND */[In] IntPtr hWnd, [In] DSA_NEWOBJ_CTX uContext);
        void OnError(/* HWND */[In] IntPtr hWnd, /* HRESULT */[In] IntPtr hr, [In] DSA_NEWOBJ_CTX uContext);
        void GetSummaryInfo([Out, MarshalAs(UnmanagedType.BStr)] out string pBstrText);
    }

    /// <summary>
    /// http://msdn.microsoft.com/en-us/library/bb760361.aspx
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("85DE64DD-EF21-11cf-A285-00C04FD8DBE6")]
    public interface IPropertySheetCallback
    {
        /// <summary>
        /// Takes a handle from CreatePropertySheetPage.
        /// </summary>
        void AddPage([In] IntPtr hPage); // PROPSHEETPAGE
        void RemovePage([In] IntPtr hPage); // PROPSHEETPAGE
    }

    public struct DSA_NEWOBJ_DISPINFO
    {
        /// <summary>
        /// Must be set to the structure size before the host fills it.
        /// </summary>
        public uint    dwSize;
        public IntPtr hObjClassIcon;
        
        // unless stated otherwise, their types are WCHAR*.

        [MarshalAs(UnmanagedType.LPWStr)]
        public string lpszWizTitle;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string lpszContDisplayName;
    }

    // http://msdn.microsoft.com/en-us/library/bb760370.aspx
    public enum DS : uint
    {
        // Modeless dialog box should be resized to use a dynamic font.
        SETFONT = 0x00000040,
        // Force the dsobject.dll to use the FixedSys font.
        FIXEDSYS = 0x00000008,
    }

    /// <summary>
    /// Flags combine, e.g. BACK|NEXT is 3.
    /// </summary>
    public enum PSWIZB :int
    {
        BACK = 0x00000001, // back button 
        NEXT = 0x00000002, // next button 
        FINISH = 0x00000004, // finish button 
        DISABLEDFINISH = 0x00000008, // disabled finish button 
    }

}
