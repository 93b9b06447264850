using UnityEngine;

/// <summary>
/// Grass sway on a soil object. SoilScript switches it off in winter and on again for default and
/// spring ground; only its enabled state is used, and the sway itself is drawing.
/// </summary>
public class GrassWindScript : MonoBehaviour {
}
