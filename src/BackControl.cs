/*
 * Keeps one background instance in the scene for the pack given by GameInfo.packNum, which runs 1
 * to 5 and picks bgPack entry packNum - 1. ChangeBackground removes a background left from another
 * pack, then instantiates the chosen one only when its own slot is empty, so calling it again for
 * the same pack keeps the current instance.
 */
using UnityEngine;

public class BackControl : MonoBehaviour {
	
	/// <summary>
	/// Prefabs in pack order, so five entries are needed for packs 1 to 5, e.g. pack 3 uses
	/// bgPack[2].
	/// </summary>
	public GameObject[] bgPack;
	/// <summary>
	/// One slot per pack; a non-null slot holds the live background for that pack.
	/// </summary>
	GameObject instantiatedBGPack1, instantiatedBGPack2, instantiatedBGPack3, instantiatedBGPack4, instantiatedBGPack5;
	
	/// <summary>
	/// Does nothing when packNum is outside 1 to 5.
	/// </summary>
	public void ChangeBackground(int _pack) {
		if(GameInfo.packNum == 1) {
			// The else-if chain destroys only the first other live slot it finds, checked in pack
			// order, so one call removes at most one old background.
			if(instantiatedBGPack2 != null) {
				Destroy(instantiatedBGPack2);
			} else if(instantiatedBGPack3 != null) {
				Destroy(instantiatedBGPack3);
			} else if(instantiatedBGPack4 != null) {
				Destroy(instantiatedBGPack4);
			} else if(instantiatedBGPack5 !=null) {
				Destroy(instantiatedBGPack5);
			}
			// Instantiating only into an empty slot keeps a repeated call for the same pack from
			// stacking copies.
			if(instantiatedBGPack1 == null) {
				instantiatedBGPack1 = Instantiate(bgPack[0]) as GameObject;
			}
		} else if(GameInfo.packNum == 2) {
			if(instantiatedBGPack1 != null) {
				Destroy(instantiatedBGPack1);
			} else if(instantiatedBGPack3 != null) {
				Destroy(instantiatedBGPack3);
			} else if(instantiatedBGPack4 != null) {
				Destroy(instantiatedBGPack4);
			} else if(instantiatedBGPack5 !=null) {
				Destroy(instantiatedBGPack5);
			}
			if(instantiatedBGPack2 == null) {
				instantiatedBGPack2 = Instantiate(bgPack[1]) as GameObject;
			}
		} else if(GameInfo.packNum == 3) {
			if(instantiatedBGPack1 != null) {
				Destroy(instantiatedBGPack1);
			} else if(instantiatedBGPack2 != null) {
				Destroy(instantiatedBGPack2);
			} else if(instantiatedBGPack4 != null) {
				Destroy(instantiatedBGPack4);
			} else if(instantiatedBGPack5 !=null) {
				Destroy(instantiatedBGPack5);
			}
			if(instantiatedBGPack3 == null) {
				instantiatedBGPack3 = Instantiate(bgPack[2]) as GameObject;
			}
		} else if(GameInfo.packNum == 4) {
			if(instantiatedBGPack1 != null) {
				Destroy(instantiatedBGPack1);
			} else if(instantiatedBGPack2 != null) {
				Destroy(instantiatedBGPack2);
			} else if(instantiatedBGPack3 != null) {
				Destroy(instantiatedBGPack3);
			} else if(instantiatedBGPack5 !=null) {
				Destroy(instantiatedBGPack5);
			}
			if(instantiatedBGPack4 == null) {
				instantiatedBGPack4 = Instantiate(bgPack[3]) as GameObject;
			}
		} else if(GameInfo.packNum == 5) {
			if(instantiatedBGPack1 != null) {
				Destroy(instantiatedBGPack1);
			} else if(instantiatedBGPack2 != null) {
				Destroy(instantiatedBGPack2);
			} else if(instantiatedBGPack3 != null) {
				Destroy(instantiatedBGPack3);
			} else if(instantiatedBGPack4 !=null) {
				Destroy(instantiatedBGPack4);
			}
			if(instantiatedBGPack5 == null) {
				instantiatedBGPack5 = Instantiate(bgPack[4]) as GameObject;
			}
		}
	}
}
