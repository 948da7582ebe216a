// Stand-in for the platform SDK plug-in (the Android/iOS native side of NativeCaller: device info, push, store products, payment); it only logs what it is asked and never makes a payment.

/// <summary>
/// The native platform SDK as the game reaches it. Each call is logged; nothing is answered back,
/// so no product list arrives, no push token is registered and no payment is ever made.
/// </summary>
public static class PlatformSdk
{
	/// <summary>Asked to read the device's information for the game.</summary>
	public static void LoadDeviceInfo()
	{
		UnityEngine.Debug.Log("[PlatformSdk] load device info");
	}

	/// <summary>Asked to register this device for push notifications.</summary>
	public static void RegisterPush()
	{
		UnityEngine.Debug.Log("[PlatformSdk] register push");
	}

	/// <summary>Asked for the store's data about these products (platform ids).</summary>
	public static void RequestProducts(string[] productIds)
	{
		UnityEngine.Debug.Log("[PlatformSdk] request products: " + string.Join(",", productIds ?? new string[0]));
	}

	/// <summary>Asked to pay an order (its fields as "key=value" pairs) on a channel. The stand-in makes no payment.</summary>
	public static void Pay(string channelId, string[] orderFields)
	{
		UnityEngine.Debug.Log("[PlatformSdk] pay asked on channel " + channelId + ": " + string.Join("&", orderFields ?? new string[0]) + " (stand-in: no payment made)");
	}
}
