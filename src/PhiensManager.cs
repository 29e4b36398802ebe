/*
 * Singleton that builds the round-result strip. CreateList takes the server history array, reuses
 * or clones one itemResultPhien per entry under the grid, fills in the id and dice, and hides
 * leftover rows. Instance is set in Awake, so callers must run after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using MovementEffects;
using Facebook.MiniJSON;

public class PhiensManager : MonoBehaviour {
	public static PhiensManager Instance;
	public GameObject Item;

	public UIScrollView ScrollView;

	public UIGrid Grid;

	[SerializeField]
	public List<itemResultPhien> listResultPhien = new  List<itemResultPhien>();


    void Awake()
    {
        Instance = this;
    }
	public void CreateList(object[] listObj)
    {
        for (int i = 0; i < listObj.Length; i++)
        {
            if (i >= listResultPhien.Count)
            {
                GameObject ob = Utils.createGO(Item,Grid.gameObject, Vector3.zero, Vector3.zero);
                listResultPhien.Add(ob.GetComponent<itemResultPhien>());
            }
            // Each entry must be an object[] whose slots 0 to 3 hold a boxed long id and three
            // boxed ints, because the unboxing casts need those exact types.
            object[] hisData = (object[])listObj[i];
			long idPhien = (long)hisData[0];
            listResultPhien[i].gameObject.name = idPhien.ToString();
			listResultPhien[i].idPhien = idPhien;
			listResultPhien[i].xucXac1 = (int)hisData[1];
			listResultPhien[i].xucXac2 = (int)hisData[2];
			listResultPhien[i].xucXac3 = (int)hisData[3];
            listResultPhien[i].index = i;
            listResultPhien[i].gameObject.GetComponent<TweenScale>().enabled =false;
            listResultPhien[i].gameObject.transform.localScale = Vector3.one;
            listResultPhien[i].gameObject.SetActive(true);
            // Example: 6+5+2 = 13 is over 10 and gets a black default colour, while a total of 10
            // or less gets white.
            if (listResultPhien[i].xucXac1 + listResultPhien[i].xucXac2 + listResultPhien[i].xucXac3 > 10)
            {
                listResultPhien[i].GetComponent<UIButton>().defaultColor = Color.black;
            }
            else
            {
                listResultPhien[i].GetComponent<UIButton>().defaultColor = Color.white;
            }
            // Only the last entry's scale tween is enabled; every other row had its tween disabled
            // and its scale reset above.
            if (i == listObj.Length - 1)
            {
                listResultPhien[i].gameObject.GetComponent<TweenScale>().enabled = true;
            }
        }
        // An empty listObj hides every pooled row.
        for (int i = listObj.Length; i < listResultPhien.Count; i++)
        {
            listResultPhien[i].gameObject.SetActive(false);
        }
        Item.SetActive(false);
        ScrollView.ResetPosition();
        Grid.Reposition();
    }

    
}
