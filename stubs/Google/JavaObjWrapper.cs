// Stand-in for the Google Play Games plugin's Java interop (Google.Developers): there is no Java VM, so a wrapper keeps
// the raw pointer it was given, or the Java class and arguments it would instantiate.
using System;

namespace Google.Developers
{
    public class JavaObjWrapper
    {
        public IntPtr RawObject { get; private set; }
        public string ClassName { get; private set; }
        public object[] ConstructorArgs { get; private set; }

        protected JavaObjWrapper()
        {
        }

        public JavaObjWrapper(IntPtr rawObject)
        {
            RawObject = rawObject;
        }

        public void CreateInstance(string className, object[] args)
        {
            ClassName = className;
            ConstructorArgs = args;
        }
    }

    public class JavaInterfaceProxy
    {
        public readonly string JavaInterface;

        public JavaInterfaceProxy(string javaInterface)
        {
            JavaInterface = javaInterface;
        }
    }
}
