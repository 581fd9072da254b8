/*
 * Builds one scene by hand, for a server or a client, and keeps the parts that callers inspect.
 * The steps run in a fixed order. Network flags come first. Next comes the master interactor,
 * whose Awake sets the static Instance, along with the room's public flag. Then the panel gets its
 * private fields filled by reflection before its Awake. The player follows. The network object
 * comes last: its OnNetworkSpawn finds the panel, if it is still active, and binds it to the
 * server side.
 */
using System.Reflection;
using MasterServerToolkit.MasterServer;
using TMPro;
using Unity.Netcode;
using UnityEngine;
using UnityEngine.UI;

// Plays the engine's part: builds a scene as the editor would hold it and sends Unity's messages.
public class Scene
{
    public readonly GameObject Panel = new(), Player = new();
    public readonly TMP_Text JoinCode;
    public readonly Button GoPublic;
    public readonly Selectable Setting;
    public readonly GameInfoPacket Room = new();

    public Scene(bool server, bool roomIsPublic, string nickname = "Guest")
    {
        // A server scene is client 0 and a client scene is client 1. The player below is owned by
        // 1, so it counts as local only in a client scene.
        NetworkManager.Singleton.IsServer = server;
        NetworkManager.Singleton.LocalClientId = server ? 0UL : 1UL;

        var master = new GameObject();
        var masterInteractor = master.AddComponent<ClientMasterInteractor>();
        master.SendMessage("Awake");
        Room.Properties.Set("mst.roomIsPublic", roomIsPublic);
        masterInteractor.GameInfo = Room;
        masterInteractor.ModeInfo = new GameModeInfo();

        JoinCode = new GameObject().AddComponent<TMP_Text>();
        GoPublic = new GameObject().AddComponent<Button>();
        var container = new GameObject().transform;
        var settingObject = new GameObject();
        settingObject.transform.SetParent(container);
        Setting = settingObject.AddComponent<Selectable>();
        SetField(settingObject.AddComponent<AdminPanelSetting>(), "_selectable", Setting);
        var panel = Panel.AddComponent<AdminPanel>();
        SetField(panel, "_joinSection", new GameObject());
        SetField(panel, "_joinCodeView", JoinCode);
        SetField(panel, "_goPublicButton", GoPublic);
        SetField(panel, "_settingsContainer", container);
        // Sent only after every field is set, because SendMessage runs Awake at once.
        Panel.SendMessage("Awake");

        var data = Player.AddComponent<PlayerData>();
        data.NetworkPlayer = Player.AddComponent<NetworkPlayer>();
        data.NetworkPlayer.OwnerClientId = 1;
        data.Player = Player.AddComponent<Player>();
        data.Player.Nickname = nickname;
        SetField(Player.AddComponent<AC>(), "_data", data);
        Player.SendMessage("Start");
        Player.SendMessage("OnNetworkSpawn");

        var network = new GameObject();
        network.AddComponent<ClientServerInteractor>();
        network.AddComponent<AdminPanelServer>();
        network.SendMessage("OnNetworkSpawn");
    }

    private static void SetField(object target, string name, object value)
    {
        target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}
