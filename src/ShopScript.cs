using UnityEngine;

/// <summary>
/// Sits on the StorePopUp object; its labels ask the Purchaser set here for store info.
/// </summary>
public class ShopScript : MonoBehaviour {

    public Purchaser asdasd;
}
