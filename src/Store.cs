using UnityEngine;

/// <summary>
/// Set when the menu is reached from the store, so MenuPage opens on the upgrade view.
/// </summary>
public class Store : MonoBehaviour {
	public static bool fromStore;
}
