/*
 * Holds one drop as a class id, property id, object id and count, the fields CommonDataUtil reads.
 */
using UnityEngine;

//drop all type.
public class Drop
{
	public string className;
	public string propName;
	public string objName;
	public int objNum;

	public Drop ()
	{
	}
	
	public Drop (string cid, string pid, string oid, int num)
	{
		className = cid;
		propName = pid;
		objName = oid;
		objNum = num;
	}
}
