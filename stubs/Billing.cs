// Stand-in for the store (Ultimate Mobile's UM_Billing as the game calls it): every purchase and restore
// answers unpaid; nothing is ever granted.
using UnityEngine;

public class UM_Billing : MonoBehaviour
{
    public static UM_Billing me;
    void Awake() { me = this; }
    public void Resetting() { }
    public void BuyItem(int item) { Engine.Print("Billing: purchase of item " + item + " not paid"); }
    public void Restore() { Engine.Print("Billing: nothing to restore (no paid purchase)"); }
}
