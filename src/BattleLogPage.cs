/*
 * Defines BattleLogPage, a UIPage whose Start and Update do nothing.
 */
using UnityEngine;
using Grow;
using MILAREL.UI;

public class BattleLogPage : UIPage {
   
    // Use this for initialization
    void Start () {
	}
	
    // Update is called once per frame
    void Update () {
	
	}

   
}
