/*
 * Tagged RS_LADDER_LAST_WEEK_RANK. Sync passes one field, scores, a list of userrankscore that has
 * no initializer.
 */
using System.Collections.Generic;

public class rs_ladder_last_week_rank : XProtocol
{
	public List<userrankscore> scores;

    public rs_ladder_last_week_rank() { 
		m_Protocol = PROTOCOL.RS_LADDER_LAST_WEEK_RANK;		
    }

    public override void Sync()
    {
        SyncBegin(false);
		Sync(ref scores);
        SyncEnd(false);
    }
}
