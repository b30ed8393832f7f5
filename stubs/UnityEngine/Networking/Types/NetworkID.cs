// Stand-in for UNet's match id type.
namespace UnityEngine.Networking.Types
{
    public enum NetworkID : ulong
    {
    }
}
