/*
 * Shows this object only while the user has no phone number; otherwise it hides it and, if
 * phoneNumberText is assigned, shows the formatted number there.
 */
using System;
using UnityEngine;

public class NotifyUpdatePhone : MonoBehaviour {

    public UILabel phoneNumberText;

    public void CheckUpdatePhone()
    {
        gameObject.SetActive(String.IsNullOrEmpty(Mine.PhoneNumber));
        if(gameObject.activeSelf==false && phoneNumberText != null)
        {
            phoneNumberText.text = AppUtils.formatPhoneNumber(Mine.PhoneNumber);
        }
    }
}
