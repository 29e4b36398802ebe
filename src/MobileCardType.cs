/*
 * Plain data holder for a mobile card's code and serial.
 */
using UnityEngine;

public class MobileCardType
{
    public string CardCode;
    public string CardSerial;
}
