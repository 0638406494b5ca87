/*
 * Wraps the directory objects selected in a shell or directory tool, read from a data object in
 * the "DsObjectNames" clipboard format. FromDataObject fetches the HGLOBAL, ReadDataPaths parses
 * it into paths and class names, and ReadDataFromPaths opens a DirectoryEntry for each path. Reads
 * merge values across all entries, writes and Save go to every entry, and Dispose releases them.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

using LordeTo.Native;

namespace LordeTo.Binding
{
    public class DataDirectoryEntry : Data
    {
        public readonly DirectoryEntry[] Objects;
        private const string CFSTR_DSOBJECTNAMES = "DsObjectNames";

        private DataDirectoryEntry(DirectoryEntry[] objects)
        {
            Objects = objects;
        }

        /// <summary>
        /// Name, Parent and Path are defined only for exactly one object; for none or several they
        /// are null.
        /// </summary>
        public override string Name { get { return Objects.Length == 1 ? Objects[0].Name : null; } }
        public override string Parent { get { return Objects.Length == 1 ? Objects[0].Parent?.Path : null; } }
        public override string Path { get { return Objects.Length == 1 ? Objects[0].Path : null; } }
        /// <summary>
        /// Empty, Single and Multi follow the entry count; DataBinding uses Multi to decide on
        /// three-state boxes and hidden controls.
        /// </summary>
        public override DataKind Kind
        {
            get
            {
                if (Objects.Length == 0)
                {
                    return DataKind.Empty;
                }
                if (Objects.Length == 1)
                {
                    return DataKind.Single;
                }
                return DataKind.Multi;
            }
        }

        public override IEnumerable<Data> IndividualDatas
        {
            get
            {
                foreach (var obj in Objects)
                {
                    // Each yielded wrapper shares its DirectoryEntry with this instance, so
                    // disposing either one disposes the entry for both.
                    yield return new DataDirectoryEntry(new[] { obj });
                }
            }
        }

        public override void Dispose()
        {
            foreach (var obj in Objects)
            {
                if (obj != null)
                {
                    obj.Dispose();
                }
            }
        }

        public override void Save()
        {
            foreach (var obj in Objects)
            {
                // CommitChanges runs entry by entry, so a failure partway through leaves the
                // earlier entries already written.
                obj.CommitChanges();
            }
        }

        public override Value GetValue(string propertyName)
        {
            // The first entry sets the reference value and each later entry must match it; with no
            // entries the result is Valid(null). For values "a", "a", "b", the third entry yields
            // Conflict.
            var isFirst = true;
            object globalValue = null;
            foreach (var obj in Objects)
            {
                var value = obj.Properties[propertyName].Value;

                if (isFirst)
                {
                    globalValue = value;
                    isFirst = false;
                }
                else
                {
                    // Values are unequal if one is null and the other isn't.
                    if ((globalValue != null || value != null) && (globalValue == null || value == null))
                    {
                        return Value.Conflict();
                    }
                    if (globalValue != null && !globalValue.Equals(value))
                    {
                        return Value.Conflict();
                    }
                }
            }
            return Value.Valid(globalValue);
        }

        public override void SetValue(string propertyName, object value)
        {
            foreach (var obj in Objects)
            {
                // An empty string becomes null, which clears the attribute on every entry.
                if (value is string && string.IsNullOrEmpty((string) value))
                {
                    value = null;
                }
                obj.Properties[propertyName].Value = value;
            }
        }

        /// <summary>
        /// Path and class name of one selected object as read from the clipboard block; the class
        /// name may be null.
        /// </summary>
        private class DSObject
        {
            public readonly string Path;
            public readonly string ClassName;

            public DSObject(string path, string className)
            {
                Path = path;
                ClassName = className;
            }
        }

        /// <summary>
        /// Pack = 1 makes DSOBJECT 16 bytes and DSOBJECTNAMES 20 bytes, the strides ReadDataPaths
        /// steps by.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
        private struct DSOBJECT
        {
            public uint dwFlags;
            public uint dwProviderFlags;
            public int offsetName;
            public int offsetClass;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
        private struct DSOBJECTNAMES
        {
            public Guid clsidNamespace;
            public uint cItems;
        }


        public static DataDirectoryEntry FromDataObject(IDataObject dataObject)
        {
            if (dataObject == null)
            {
                return null;
            }

            var formatetc = new FORMATETC
            {
                // RegisterClipboardFormat would return an 'int', but this causes issues with
                // GetData ("Value does not fall within the expected range"), so we need to cast
                // it to 'short'.
                cfFormat = (short) User32.RegisterClipboardFormat(CFSTR_DSOBJECTNAMES),
                dwAspect = DVASPECT.DVASPECT_CONTENT,
                lindex = -1,
                ptd = IntPtr.Zero,
                tymed = TYMED.TYMED_HGLOBAL,
            };

            STGMEDIUM medium;
            // GetData fills medium with an HGLOBAL in unionmember, as requested through tymed.
            dataObject.GetData(ref formatetc, out medium);

            // The HGLOBAL is read as a pointer directly, then freed, unless its owner releases it.
            DSObject[] objectInfos;
            try
            {
                objectInfos = ReadDataPaths(medium.unionmember);
            }
            finally
            {
                if (medium.pUnkForRelease == null)
                    Marshal.FreeHGlobal(medium.unionmember);
            }
            var objects = ReadDataFromPaths(objectInfos);
            if (objects == null)
            {
                return null;
            }

            return new DataDirectoryEntry(objects);
        }

        private static DirectoryEntry[] ReadDataFromPaths(DSObject[] paths)
        {
            if (paths == null)
            {
                return null;
            }
            var entries = new DirectoryEntry[paths.Length];
            for (var i = 0; i < entries.Length; i++)
            {
                // Each path becomes a new DirectoryEntry bound in the current security context.
                entries[i] = new DirectoryEntry(paths[i].Path);
            }
            return entries;
        }

        private static DSObject[] ReadDataPaths(IntPtr ptr)
        {
            var baseptr = ptr;

            // The block starts with a DSOBJECTNAMES header followed by cItems DSOBJECT records,
            // and the strings sit elsewhere in the block at offsets from its start. With two items
            // the records sit at base+20 and base+36.
            var header = (DSOBJECTNAMES) Marshal.PtrToStructure(ptr, typeof(DSOBJECTNAMES));
            ptr = IntPtr.Add(ptr, Marshal.SizeOf(typeof(DSOBJECTNAMES)));

            var objInfos = new DSObject[header.cItems];
            for (uint i = 0; i < header.cItems; i++)
            {
                var obj = (DSOBJECT) Marshal.PtrToStructure(ptr, typeof(DSOBJECT));
                ptr = IntPtr.Add(ptr, Marshal.SizeOf(typeof(DSOBJECT)));

                var name = Marshal.PtrToStringUni(IntPtr.Add(baseptr, obj.offsetName));
                // An offset of zero means there is no class name.
                var className = obj.offsetClass == 0 ? null : Marshal.PtrToStringUni(IntPtr.Add(baseptr, obj.offsetClass));

                objInfos[i] = new DSObject(name, className);
            }
            return objInfos;
        }
    }
}
