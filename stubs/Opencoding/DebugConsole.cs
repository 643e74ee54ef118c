// Stand-in for the Opencoding in-game debug console, not the real library: the console component whose
// enabled flag the scripts switch. The log itself goes to the stand-in Debug output.
using UnityEngine;

namespace Opencoding.Console
{
    public class DebugConsole : MonoBehaviour
    {
    }
}
