/*
 * Serializable record of a promotion's name, description and value text.
 */
using System;
using UnityEngine;

[Serializable]
public class CPromotion
{

    public string Name { get; set; }
    public string Description { get; set; }
    public string Value { get; set; }
}
