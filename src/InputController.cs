/*
 * Empties the bet input on select when it holds exactly "0".
 */
using UnityEngine;

public class InputController : MonoBehaviour {
    public UIInput inputBet;

    void OnSelect()
    {
        if (inputBet.value == "0")
        {
            inputBet.value = string.Empty;
        }
    }
}
