using System;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

/// <summary>
/// Lets hot-update scripts derive from TestClassBase. It must be registered in the AppDomain before
/// any such type is created.
/// </summary>
public class InheritanceAdapter : CrossBindingAdaptor
{
    public override Type BaseCLRType
    {
        get { return typeof(TestClassBase); }
    }

    public override Type AdaptorType
    {
        get { return typeof(Adaptor); }
    }

    public override object CreateCLRInstance(AppDomain appdomain, ILTypeInstance instance)
    {
        return new Adaptor(appdomain, instance);
    }

    /// <summary>
    /// The CLR object that stands in for a script instance deriving from TestClassBase; each
    /// method is passed on to the script's implementation.
    /// </summary>
    class Adaptor : TestClassBase, CrossBindingAdaptorType
    {
        private ILTypeInstance instance;
        private AppDomain appdomain;
        private bool isTestVirtualInvoking;

        public Adaptor()
        {
        }

        public Adaptor(AppDomain appdomain, ILTypeInstance instance)
        {
            this.appdomain = appdomain;
            this.instance = instance;
        }

        public ILTypeInstance ILInstance { get { return instance; } }

        public override void TestAbstract(int gg)
        {
            appdomain.Invoke(instance.Type.FullName, "TestAbstract", instance, gg);
        }

        public override void TestVirtual(string str)
        {
            // A script override that calls base.TestVirtual comes back here; that call, and a
            // script without an override, run the CLR body.
            if (isTestVirtualInvoking || instance.Type.GetMethod("TestVirtual", 1, true) == null)
            {
                base.TestVirtual(str);
                return;
            }
            isTestVirtualInvoking = true;
            try
            {
                appdomain.Invoke(instance.Type.FullName, "TestVirtual", instance, str);
            }
            finally
            {
                isTestVirtualInvoking = false;
            }
        }

        public override string ToString()
        {
            return instance.ToString();
        }
    }
}
