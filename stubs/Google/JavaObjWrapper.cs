// Stand-in for the Google Play Games plugin's Java interop (Google.Developers): there is no Java VM, so a wrapper
// instantiates no Java object.
using System;

namespace Google.Developers
{
    public class JavaObjWrapper
    {
        protected JavaObjWrapper()
        {
        }

        public JavaObjWrapper(IntPtr rawObject)
        {
        }

        public void CreateInstance(string className, object[] args)
        {
        }
    }

    public class JavaInterfaceProxy
    {
        public JavaInterfaceProxy(string javaInterface)
        {
        }
    }
}
