/*
 * Tagged RQ_NOTIFY_EVENTCOMPLETE. Sync passes the Event byte, then the param string, then targets,
 * a list of longs; none of these fields has an initializer.
 */
using System.Collections.Generic;

public class rq_notify_eventcomplete : XProtocol
{
	public byte	Event;
	public string param;
	public List<long> targets;

    public rq_notify_eventcomplete()
    {
		m_Protocol = PROTOCOL.RQ_NOTIFY_EVENTCOMPLETE;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref Event);
		Sync(ref param);
		Sync(ref targets);
        SyncEnd(false);
    }
}
