/*
 * Shortcuts to NetworkManager's server flag and local client id, read afresh on every access.
 */
using Unity.Netcode;

public static class Utils
{
    public static bool IsServer => NetworkManager.Singleton.IsServer;
    public static bool IsNotServer => !IsServer;
    public static ulong LocalClientId => NetworkManager.Singleton.LocalClientId;
}
