/*
 * Spins this object every frame, and a touch in the screen's bottom-left region steps the main
 * camera's DynamicFog preset through a fixed cycle that wraps back to Clear.
 */
using UnityEngine;

namespace DynamicFogAndMist {
	public class RotatingSign : MonoBehaviour {
		void Update () {
			// Turns 50 degrees per second about the local up axis, independent of frame rate.
			transform.Rotate(Vector3.up, Time.deltaTime * 50.0f);

			// The touch count check keeps touches[0] from being read when no touch exists.
			if (Input.GetMouseButtonDown(0) && Input.touchCount>0) {
				// Touch positions are in pixels from the bottom-left, so on 1920x1080 this needs x
				// below 960 and y below 270.
				if(Input.touches[0].position.x<Screen.width*0.5f) {
					if(Input.touches[0].position.y<Screen.height*0.25f) {
						ToggleFogStyle();
					}
				}
			}
		}

		void ToggleFogStyle () {
			DynamicFog dynamicFog = Camera.main.GetComponent<DynamicFog>();
			// Any preset outside this cycle is left unchanged.
			switch (dynamicFog.preset) {
				case FOG_PRESET.Clear:
					dynamicFog.preset = FOG_PRESET.Mist;
					break;
				case FOG_PRESET.Mist:
					dynamicFog.preset = FOG_PRESET.WindyMist;
					break;
				case FOG_PRESET.WindyMist:
					dynamicFog.preset = FOG_PRESET.GroundFog;
					break;
				case FOG_PRESET.GroundFog:
					dynamicFog.preset = FOG_PRESET.Fog;
					break;
				case FOG_PRESET.Fog:
					dynamicFog.preset = FOG_PRESET.HeavyFog;
					break;
				case FOG_PRESET.HeavyFog:
					dynamicFog.preset = FOG_PRESET.SandStorm;
					break;
				case FOG_PRESET.SandStorm:
					dynamicFog.preset = FOG_PRESET.Clear;
					break;
			}
			
		}
	}
}
