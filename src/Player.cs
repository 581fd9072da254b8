/*
 * Holds the player's nickname as a plain public field.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    public string Nickname;
}
