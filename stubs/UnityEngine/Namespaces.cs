// Stand-in for Unity's engine API: namespaces src/ only imports. Not Unity. They stay empty on purpose:
// a type here would clash with names the code uses unqualified (see shared/gaps/third-party.md section 1).
namespace UnityEngine.UI { }
namespace UnityEngine.Networking { }
namespace UnityEngine.Experimental.UIElements { }
