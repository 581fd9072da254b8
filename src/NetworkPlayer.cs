/*
 * On spawn, copies the owner id into a one-element array, then calls Init on the AC beside it.
 */
using Unity.Netcode;

public class NetworkPlayer : NetworkBehaviour
{
    public ulong[] RpcOwnerClientId { get; private set; }

    public override void OnNetworkSpawn()
    {
        RpcOwnerClientId = new[] { OwnerClientId };
        GetComponent<AC>().Init();
    }
}
