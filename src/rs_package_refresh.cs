/*
 * Tagged RS_PACKAGE_REFRESH. Sync passes the 32-bit GroupID and then PackageList, a list of
 * PackageInfo that has no initializer.
 */
using System.Collections.Generic;

public class rs_package_refresh : XProtocol
{
    public int GroupID;
    public List<PackageInfo> PackageList;

    

    public rs_package_refresh() { 
		m_Protocol = PROTOCOL.RS_PACKAGE_REFRESH;		
    }

    public override void Sync()
    {
        SyncBegin(false);
        Sync(ref GroupID);
        Sync(ref PackageList);
        SyncEnd(false);
    }

}
