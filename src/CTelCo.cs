/*
 * Pairs a telco code with an integer-to-integer conversion table, which the constructor creates
 * empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class CTelCo {
    public TelcoCode Id { get; set; }

    public Dictionary<int, int> ConvertValues { get; set; }

    public CTelCo()
    {
        ConvertValues = new Dictionary<int, int>();
    }

}
