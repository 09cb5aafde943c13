using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace PRIVERIO.Client.Common
{
    // This invoker triggers a STATUS_ACCESS_VIOLATION crash by writing to address zero
    // Tests typically inject a stub instead of this invoker to avoid killing the process
    public sealed class AccessViolationCrashInvoker : ICrashInvoker
    {
        /// <summary>
        /// Writing to address zero raises an access violation that managed code cannot catch, so
        /// the process ends here.
        /// </summary>
        public void ForceCrash()
        {
            Marshal.WriteInt32(new IntPtr(0), 0);
        }
    }
}
