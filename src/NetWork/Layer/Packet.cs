/*
 * One game message as it travels over HTTP: a 4-byte big-endian message id (Com.Communication.OpDefine)
 * followed by the protobuf bytes of the message. Replies use the same shape; id 10000 (ErrorMessage{msg,code})
 * is the failure reply. Decoding picks the class from the id with the game's own PBConvert table.
 */
using System;
using System.IO;
using Com.Communication;

namespace NetWork.Layer
{
	public class Packet
	{
		/// <summary>Message id (OpDefine value).</summary>
		public int nOpCode;
		/// <summary>The decoded message, e.g. SCLogin; an ErrorMessage on failure.</summary>
		public object kBody;

		public Packet() { }

		public Packet(int opCode, object body)
		{
			nOpCode = opCode;
			kBody = body;
		}

		/// <summary>A failure packet carrying ErrorMessage{msg, code}.</summary>
		public static Packet Error(string code, string msg)
		{
			ErrorMessage error = new ErrorMessage();
			error.code = code;
			error.msg = msg;
			return new Packet(OpDefine.ErrorMessage, error);
		}

		public static byte[] Encode(int opCode, ProtoBuf.IExtensible body)
		{
			using (MemoryStream ms = new MemoryStream())
			{
				ms.WriteByte((byte)(opCode >> 24));
				ms.WriteByte((byte)(opCode >> 16));
				ms.WriteByte((byte)(opCode >> 8));
				ms.WriteByte((byte)opCode);
				if (body != null)
				{
					ProtoBuf.Serializer.NonGeneric.Serialize(ms, body);
				}
				return ms.ToArray();
			}
		}

		/// <summary>
		/// Reads id and message; throws InvalidDataException for a short buffer or an id without a message class.
		/// </summary>
		public static Packet Decode(byte[] bytes)
		{
			if (bytes == null || bytes.Length < 4)
			{
				throw new InvalidDataException("packet shorter than its id");
			}
			int opCode = (bytes[0] << 24) | (bytes[1] << 16) | (bytes[2] << 8) | bytes[3];
			object body = PBConvert.toObject(opCode, bytes, 4, bytes.Length - 4);
			if (body == null)
			{
				throw new InvalidDataException("unknown message id " + opCode);
			}
			return new Packet(opCode, body);
		}
	}
}
