// Stand-in for the Dynamic Fog & Mist asset, not the real library: the fog component keeps the preset the
// scripts select (nothing is rendered).
using UnityEngine;

namespace DynamicFogAndMist
{
    public enum FOG_PRESET
    {
        Clear,
        Mist,
        WindyMist,
        GroundFog,
        Fog,
        HeavyFog,
        SandStorm,
    }

    public class DynamicFog : MonoBehaviour
    {
        public FOG_PRESET preset = FOG_PRESET.Mist;
    }
}
