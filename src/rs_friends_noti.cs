/// <summary>
/// Tagged RS_FRIENDS_NOTI. Sync passes a 64-bit id, a 32-bit score, and then the msg string.
/// </summary>
public class rs_friends_noti : XProtocol
{
	public long	id;
	public int score;
	public string msg;

    public rs_friends_noti() { 
		m_Protocol = PROTOCOL.RS_FRIENDS_NOTI;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref id);
        Sync(ref score);
		Sync(ref msg);
        SyncEnd(false);
    }
}
