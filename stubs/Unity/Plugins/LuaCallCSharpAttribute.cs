// Stand-in for xLua's XLua.LuaCallCSharpAttribute: a marker only; there is no Lua runtime.
using System;

namespace XLua
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface | AttributeTargets.Delegate | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Method, Inherited = false)]
	public class LuaCallCSharpAttribute : Attribute
	{
	}
}
