// Stands in for DirectShowLib (DirectShow.NET): DsError, turning a failed HRESULT into an exception.
using System.Runtime.InteropServices;

namespace DirectShowLib
{
    public static class DsError
    {
        public static void ThrowExceptionForHR(int hr)
        {
            if (hr < 0)
            {
                Marshal.ThrowExceptionForHR(hr);
            }
        }
    }
}
