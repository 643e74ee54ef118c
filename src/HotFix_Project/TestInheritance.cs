using UnityEngine;

namespace HotFix_Project
{
    /// <summary>
    /// A hot-update class that derives from a main-project type, which needs the InheritanceAdapter.
    /// </summary>
    public class TestInheritance : TestClassBase
    {
        public static TestInheritance NewObject()
        {
            return new TestInheritance();
        }

        public override void TestAbstract(int gg)
        {
            Debug.Log("!! TestInheritance.TestAbstract gg =" + gg);
        }

        public override void TestVirtual(string str)
        {
            base.TestVirtual(str);
            Debug.Log("!! TestInheritance.TestVirtual str =" + str);
        }
    }
}
