using UnityEngine;

/// <summary>
/// The type of InputTouchController.BC; nothing calls a member of it.
/// </summary>
public class ButtonController : MonoBehaviour {
}
