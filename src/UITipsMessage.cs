/*
 * Empty class exposed to Lua through the LuaCallCSharp attribute.
 */
using UnityEngine;

[XLua.LuaCallCSharp]
public class UITipsMessage
{
    
}
