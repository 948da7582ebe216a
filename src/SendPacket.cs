/// <summary>
/// A message sent without waiting for its reply (the guide's progress reports), through NetManager and without mask.
/// </summary>
public class SendPacket
{
	public int nOpCode;
	public ProtoBuf.IExtensible kBody;
	/// <summary>Client-side id of the packet.</summary>
	public long guid;

	public void Send()
	{
		NetManager.Instance.SendHttp(nOpCode, kBody, null, false);
	}
}
