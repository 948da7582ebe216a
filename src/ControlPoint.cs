/*
 * Plain mutable holder of three Vector3 fields, with no logic or validation.
 */
using UnityEngine;

public class ControlPoint
{
    public Vector3 Pos;
	public Vector3 PreCP;  //前一个控制点
	public Vector3 NextCP;
}
