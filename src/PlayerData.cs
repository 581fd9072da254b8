/*
 * Bundles a player's NetworkPlayer and Player components behind one reference.
 */
using UnityEngine;

public class PlayerData : MonoBehaviour
{
    public NetworkPlayer NetworkPlayer;
    public Player Player;
}
