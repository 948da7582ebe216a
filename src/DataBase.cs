using System;

/// <summary>
/// Base of the guide's data rows (units, steps, actions, triggers, ...): the row id.
/// </summary>
[Serializable]
public class DataBase
{
	public int id;
}
