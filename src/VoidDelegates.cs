/// <summary>
/// Delegate types that return nothing and take nothing or a bool.
/// </summary>
public delegate void Void_Void();

public delegate void Void_Bool(bool b);
