/*
 * Carries the room and mode info; its static Instance stays null until Awake runs, and a later
 * Awake replaces it.
 */
using MasterServerToolkit.MasterServer;
using UnityEngine;

public class ClientMasterInteractor : MonoBehaviour
{
    public static ClientMasterInteractor Instance { get; private set; }

    public GameInfoPacket GameInfo;
    public GameModeInfo ModeInfo;

    private void Awake()
    {
        Instance = this;
    }
}
