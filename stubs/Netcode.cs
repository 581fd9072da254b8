// Stand-in for Netcode for GameObjects, one peer: an RPC runs where it is called, as on a host.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Unity.Netcode
{
    public class NetworkManager
    {
        public static NetworkManager Singleton { get; } = new();
        /// <summary>
        /// Settable here; in Netcode, IsServer is read-only.
        /// </summary>
        public bool IsServer { get; set; }
        public ulong LocalClientId { get; set; }
    }

    public class NetworkBehaviour : MonoBehaviour
    {
        public ulong OwnerClientId { get; set; }
        /// <summary>
        /// Matches owner to local id, like Netcode's IsOwner; its IsLocalPlayer also requires a
        /// player object.
        /// </summary>
        public bool IsLocalPlayer => OwnerClientId == NetworkManager.Singleton.LocalClientId;
        public virtual void OnNetworkSpawn() { }
    }

    public class NetworkVariable<T>
    {
        private T _value;
        public Action<T, T> OnValueChanged;
        public T Value
        {
            get => _value;
            set
            {
                if(EqualityComparer<T>.Default.Equals(_value, value)){
                    return;
                }
                T previous = _value;
                _value = value;
                OnValueChanged?.Invoke(previous, value);
            }
        }
    }

    public struct ClientRpcParams
    {
        public ClientRpcSendParams Send;
    }

    public struct ClientRpcSendParams
    {
        public IReadOnlyList<ulong> TargetClientIds;
    }

    public class ClientRpcAttribute : Attribute { }

    public class ServerRpcAttribute : Attribute
    {
        public bool RequireOwnership = true;
    }
}
