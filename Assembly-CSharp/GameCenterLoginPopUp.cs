using System;
using UnityEngine;

/// <summary>
/// The popup shown when the player is not signed in to the online game service.
/// </summary>
[Serializable]
public class GameCenterLoginPopUp : MonoBehaviour
{
    /// <summary>
    /// Hides the popup by moving it off-screen to y -23, as the other popups are hidden.
    /// </summary>
    public void PopUpClose()
    {
        transform.position = new Vector3(transform.position.x, -23, transform.position.z);
    }
}
