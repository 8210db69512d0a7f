/// <summary>
/// The 256-byte table XProtocol XORs a frame body with when a message asks for NeedXor. No message
/// does, so the table is a fixed plain one: entry i holds i.
/// </summary>
public static class SCRAMBLE
{
	public static readonly byte[] Data = MakeTable ();

	private static byte[] MakeTable()
	{
		byte[] Table = new byte[256];
		for (int i = 0; i < Table.Length; ++i)
			Table[i] = (byte)i;
		return Table;
	}
}
