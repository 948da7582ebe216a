/*
 * Declares a plain class that has no members of its own.
 */
using UnityEngine;
using Grow;

public class MainPageTip {

}
