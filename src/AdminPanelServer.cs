/*
 * Server side of the admin panel: gives one shared join code to whichever client asks, and sets a
 * replicated flag when the room goes public.
 */
using System;
using Unity.Netcode;

public class AdminPanelServer : NetworkBehaviour
{
    public NetworkVariable<bool> MadePublic = new();
    public event Action<string> JoinCodeChanged;

    private string _joinCode;

    [ServerRpc(RequireOwnership = false)]
    public void RequestJoinCodeServerRpc(ulong clientId)
    {
        // Made on the first request and then reused, so all clients share it. It has six digits,
        // since Next excludes the upper bound.
        _joinCode ??= Random.Shared.Next(100000, 1000000).ToString();
        JoinCodeClientRpc(_joinCode, new ClientRpcParams{ Send = new() { TargetClientIds = new[] { clientId } } });
    }

    [ClientRpc]
    private void JoinCodeClientRpc(string joinCode, ClientRpcParams clientRpcParams = default)
    {
        JoinCodeChanged?.Invoke(joinCode);
    }

    [ServerRpc(RequireOwnership = false)]
    public void GoPublicServerRpc()
    {
        MadePublic.Value = true;
    }
}
