/*
 * Detects a client whose clock runs at a different speed from the server's. On the server,
 * FixedUpdate counts about five seconds and then SHCheck sends a ClientRpc to the owning client.
 * That client replies with its stopwatch's elapsed whole seconds, and the server compares them
 * with its own stopwatch, logging the player when they differ by more than _maxDelay. Init must
 * have run on both sides first, since both RPC handlers read _stopwatch.
 */
using System;
using System.Diagnostics;
using Unity.Netcode;
using UnityEngine;

public class AC : NetworkBehaviour
{
    [SerializeField]
    private PlayerData _data;
    private const float _delay = 5f;
    private const int _maxDelay = 3;

    private const string _logStart = "[AC]";

    private Stopwatch _stopwatch;
    private float _passedTime;

    private void Start()
    {
        // Keeps the component running on the server and on the owning client, and disables remote
        // copies on other clients.
        if(_data.NetworkPlayer.IsLocalPlayer == false && Utils.IsNotServer){
            enabled = false;
            return;
        }
    }

    /// <summary>
    /// Initialize stopwatch
    /// </summary>
    public void Init()
    {
        // Repeated calls keep the first start time, so the elapsed time is never reset.
        if(_stopwatch != null){
            return;
        }

        Logger.Log($"{_logStart} Initialized!");
        _stopwatch = Stopwatch.StartNew();
    }

    private void FixedUpdate()
    {
        if(Utils.IsNotServer){
            return;
        }

        if(_passedTime > _delay){
            _passedTime = 0f;

            if(_data.NetworkPlayer.RpcOwnerClientId != null){
                SHCheck();
            }

            return;
        }

        _passedTime += Time.deltaTime;
    }


    /// <summary>
    /// Anti-speedhack check
    /// </summary>
    private void SHCheck()
    {
        var clientRpcParams = new ClientRpcParams{
            Send = new()
            {
                TargetClientIds = _data.NetworkPlayer.RpcOwnerClientId
            }
        };

        StopwatchRequestClientRpc(clientRpcParams);
    }


    /// <summary>
    /// Server to client stopwatch request
    /// </summary>
    [ClientRpc]
    private void StopwatchRequestClientRpc(ClientRpcParams clientRpcParams = default)
    {
        if(!_data.NetworkPlayer.IsLocalPlayer){
            return;
        }

        TimeSpan timeSpan = _stopwatch.Elapsed;
        StopwatchResponseServerRpc((int)timeSpan.TotalSeconds);
    }


    /// <summary>
    /// Client to server stopwatch response, checked on server side
    /// </summary>
    [ServerRpc]
    private void StopwatchResponseServerRpc(int seconds)
    {
        //Check if client's time is meet with the server's time + _maxDelay
        TimeSpan timeSpan = _stopwatch.Elapsed;
        
        // Both values are truncated to whole seconds before subtracting: server 120 and client 124
        // gives 4, which exceeds 3 and is logged, while 123 gives 3 and is not.
        double diffSec = Mathf.Abs((int)timeSpan.TotalSeconds - seconds);
        
        if(diffSec > _maxDelay)
        {
            Logger.Log($"{_logStart} Diff is {diffSec}; Player {_data.Player.Nickname} SPEEDHACK DETECTED!");
        }
    }
}
