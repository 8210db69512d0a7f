/*
 * Tagged RS_SCHOOL_SCORES. Sync passes three bytes (schooltype, matchtier and clearlist), the uint
 * lasttime, scores as a list of schoolscore, the ushort usercount, and rankers as a list of
 * userrankscore. It then passes nexttierschool and the rank byte. The two lists are interleaved
 * with scalar fields, so moving either call shifts every field after it.
 */
using System.Collections.Generic;


public class rs_school_scores : XProtocol
{
	#region PUBLIC INTERFACE
	public byte	schooltype;
	public byte matchtier;
	public byte clearlist;
	public uint lasttime;
	public List<schoolscore> scores;
	public ushort usercount;
	public List<userrankscore> rankers;
	public uint nexttierschool;
	public byte rank;
	#endregion


    public rs_school_scores() { 
		m_Protocol = PROTOCOL.RS_SCHOOL_SCORES;		
    }

    public override void Sync()
    {
        SyncBegin(false);
		Sync(ref schooltype);
		Sync(ref matchtier);
		Sync(ref clearlist);
		Sync(ref lasttime);
        Sync(ref scores);
		Sync(ref usercount);
		Sync(ref rankers);
		Sync(ref nexttierschool);
		Sync(ref rank);
        SyncEnd(false);
    }
}
