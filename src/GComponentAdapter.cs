/*
 * Lets ILRuntime hot-fix scripts derive from FairyGUI's GComponent. The adaptor reports GComponent
 * as the base type and Adaptor as the wrapper type. CreateCLRInstance wraps each interpreted
 * instance in an Adaptor bound to its AppDomain. Adaptor exposes that ILTypeInstance to the
 * runtime, makes ConstructFromXML return at once, and resolves ToString through the script type's
 * virtual methods.
 */
using System;
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using ILRuntime.CLR.TypeSystem;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.CLR.Method;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;


public class GComponentAdapter : CrossBindingAdaptor
{
    public override Type BaseCLRType
    {
        get
        {
            return typeof(GComponent);
        }
    }

    public override Type AdaptorType
    {
        get
        {
            return typeof(Adaptor);
        }
    }

    public override object CreateCLRInstance(AppDomain appdomain, ILTypeInstance instance)
    {
        return new Adaptor(appdomain, instance);
    }

    class Adaptor : GComponent, CrossBindingAdaptorType
    {
        private ILTypeInstance instance;
        private AppDomain appdomain;
        private object[] param1 = new object[1];

        public Adaptor()
        {
        }

        public Adaptor(AppDomain appdomain, ILTypeInstance instance)
        {
            this.appdomain = appdomain;
            this.instance = instance;
        }

        public ILTypeInstance ILInstance { get { return instance; } }

        /// <summary>
        /// Returns at once instead of running GComponent's own XML construction.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            return;
        }

        public override string ToString()
        {
            // Looks up Object.ToString, then asks the script type which implementation overrides
            // it. A null or interpreted result defers to the ILTypeInstance; any other result
            // yields the type's full name.
            IMethod m = appdomain.ObjectType.GetMethod("ToString", 0);
            m = instance.Type.GetVirtualMethod(m);
            if (m == null || m is ILMethod)
            {
                return instance.ToString();
            }
            else
            {
                return instance.Type.FullName;
            }
        }
    }
}
