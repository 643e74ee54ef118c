// Stand-ins for libraries the scripts only import (EasyAR, the Bmob SDK, NaughtyAttributes), not the real
// libraries: nothing of them is used, so their namespaces are declared empty.
namespace EasyAR
{
}

namespace cn.bmob.api
{
}

namespace cn.bmob.response
{
}

namespace NaughtyAttributes
{
}
