/*
 * Declares a partial COM interface for directory objects. It has three BSTR string getters (name,
 * path and parent) and Get/Put of a named attribute, each bound to a fixed dispatch id.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ActiveDs {
    // only copied what we need to interact with objects
    [ComImport, Guid("FD8256D0-FD15-11CE-ABC4-02608C9E7553"), TypeIdentifier]
    public interface IADs
    {
        [DispId(2)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(5)]
        string ADsPath { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(6)]
        string Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Attribute values cross as VARIANT and arrive as boxed objects, so their runtime type
        /// follows whatever the attribute holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Get([In, MarshalAs(UnmanagedType.BStr)] string bstrName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        void Put([In, MarshalAs(UnmanagedType.BStr)] string bstrName, [In, MarshalAs(UnmanagedType.Struct)] object vProp);
    }
}
