// Namespaces that files import without using anything from them. They hold no modules, but a using
// directive needs the namespace to exist.

namespace WelroTor.Networking.GoAppUserAndFollow { }
namespace WelroTor.Networking.GoCash { }
namespace WelroTor.Networking.GoChat { }
namespace WelroTor.Networking.GoCustomer { }
namespace WelroTor.Networking.GoParking { }
// Capital P; GoRedpack is a different namespace.
namespace WelroTor.Networking.GoRedPack { }
namespace WelroTor.Networking.GoRedpackAction { }
namespace WelroTor.Networking.GoUserAction { }
namespace WelroTor.Networking.GoUser.Cash { }
namespace WelroTor.Networking.GoUser.Pay { }
namespace WelroTor.Networking.GoUser.RedBag { }
namespace WelroTor.Networking.GoWeChat { }
// Inside WelroTor.Networking this hides System.Threading.Tasks.Task; write that one in full there.
namespace WelroTor.Networking.Task { }

namespace Facebook.MiniJSON { }
namespace KoalaGo.Utility { }
namespace KoalaGo.Utility.Parser { }
