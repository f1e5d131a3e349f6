using System;
using System.Runtime.InteropServices;

namespace bh {
    public delegate bool FileProgressReport(UInt64 doneBytes, UInt64 totalBytes, UInt32 mode,
        [MarshalAs(UnmanagedType.IUnknown)] object obj);
}
