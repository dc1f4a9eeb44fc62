// Stand-in for the Google Play Games plugin's Java interop (Google.Developers): there is no Java VM, so a wrapper keeps
// the Java class and arguments it would instantiate.
using System;

namespace Google.Developers
{
    public class JavaObjWrapper
    {
        public string ClassName { get; private set; }
        public object[] ConstructorArgs { get; private set; }

        protected JavaObjWrapper()
        {
        }

        public JavaObjWrapper(IntPtr rawObject)
        {
        }

        public void CreateInstance(string className, object[] args)
        {
            ClassName = className;
            ConstructorArgs = args;
        }
    }

    public class JavaInterfaceProxy
    {
        public JavaInterfaceProxy(string javaInterface)
        {
        }
    }
}
