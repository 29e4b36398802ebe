/*
 * Plain data holder for an event entry with its title, detail text, link and image link.
 */
using System;
using UnityEngine;

public class CAds
{
    public int EventID { get; set; }
    public String Title { get; set; }
    public String Detail { get; set; }
    public String Link { get; set; }
    public String LinkImage { get; set; }
}
