/// <summary>
/// Tagged RS_GAME_OPTION. Sync passes four signed bytes, combo_type followed by reserved0,
/// reserved1 and reserved2, so each reserved slot still takes its own call.
/// </summary>
public class rs_game_option : XProtocol
{
	public sbyte combo_type;
	public sbyte reserved0;
	public sbyte reserved1;
	public sbyte reserved2;

    public rs_game_option() { 
		m_Protocol = PROTOCOL.RS_GAME_OPTION;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref combo_type);
		Sync(ref reserved0);
		Sync(ref reserved1);
		Sync(ref reserved2);
        SyncEnd(false);
    }
}
