/// <summary>
/// Delegate types that take no arguments and return a bool or an int.
/// </summary>
public delegate bool Bool_Void();

public delegate int Int_Void();
