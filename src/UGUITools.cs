/*
 * Builds a 'TypeName/method' label for a callback target, keeping only the part of the type name
 * after its last '/'.
 */
using UnityEngine;

/// <summary>
/// 重构NGUI原有方法
/// </summary>
public static partial class UGUITools{
	public static string GetFuncName (object obj, string method)
	{
		// A null target yields "<null>".
		if (obj == null) return "<null>";
		string typeName = obj.GetType().ToString();
		int index = typeName.LastIndexOf('/');
		if (index > 0) typeName = typeName.Substring(index + 1);
		return string.IsNullOrEmpty(method) ? typeName : typeName + "/" + method;
	}

	static public void SetDirty (UnityEngine.Object obj)
	{
	}
}
