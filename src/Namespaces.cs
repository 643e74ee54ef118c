// Namespaces of the project that the scripts import with `using` but take nothing from; each only has to exist.
namespace KoalaGo { }
namespace KoalaGo.Utility { }
namespace KoalaGo.Utility.Parser { }
namespace KoalaGoApp.Console { }
namespace KoalaGoApp.ScriptedEventsGenerated.Libs { }
namespace KoalaGoConfig { }
namespace ImageSystem { }
namespace GoLib { }
namespace GmapProJect { }
namespace DARFWKK { }
