/// <summary>
/// Called by a table when it has finished loading, with the table's file name.
/// </summary>
public delegate void DictString_LoadFinishedCallBack(string fileName);
