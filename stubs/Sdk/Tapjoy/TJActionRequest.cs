// Stand-in for Tapjoy's TJActionRequest: only named by a handler's parameter list; no request is ever made.
namespace TapjoyUnity
{
    public class TJActionRequest
    {
    }
}
