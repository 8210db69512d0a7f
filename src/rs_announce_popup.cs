/// <summary>
/// Tagged RS_ANNOUNCE_POPUP. msg starts as an array of four null strings, and Sync passes each slot
/// in index order, which makes four calls unless the array is replaced.
/// </summary>
public class rs_announce_popup : XProtocol
{
	public string[]	msg = new string[4];		

    public rs_announce_popup() { 
		m_Protocol = PROTOCOL.RS_ANNOUNCE_POPUP;		
    }

    public override void Sync()
    {
        SyncBegin(false);
		for( int i=0; i<msg.Length; i++ )
        Sync(ref msg[i]);
        SyncEnd(false);
    }
}
