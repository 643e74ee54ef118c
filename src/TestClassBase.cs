using UnityEngine;

/// <summary>
/// Main-project base class that hot-update scripts derive from (the ILRuntime cross-domain
/// inheritance demo, see StartPage.OnHotFixLoaded and InheritanceAdapter).
/// </summary>
public abstract class TestClassBase
{
    public virtual void TestVirtual(string str)
    {
        Debug.Log("!! TestClassBase.TestVirtual, str = " + str);
    }

    public abstract void TestAbstract(int gg);
}
