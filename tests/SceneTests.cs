/*
 * Builds whole scenes on the stubs. In a private client room, a six-digit code shows and
 * everything stays usable until Go Public locks the panel and marks the room public on master and
 * server. Server and public-room scenes hide the panel. A stopwatch reply of 3 passes, while 4
 * logs a speedhack.
 */
using System;
using System.IO;
using Xunit;

public class SceneTests
{
    [Fact]
    public void PrivateRoomShowsJoinCodeAndGoPublicLocksPanel()
    {
        var scene = new Scene(false, false);
        Assert.True(scene.Panel.activeSelf);
        Assert.Matches("^[0-9]{6}$", scene.JoinCode.text);
        Assert.True(scene.GoPublic.interactable && scene.Setting.interactable);

        scene.GoPublic.onClick.Invoke();

        Assert.False(scene.GoPublic.interactable || scene.Setting.interactable);
        Assert.True(scene.Room.Properties.AsBool("mst.roomIsPublic", false));
        ObjectsRegistry.TryGetObjectOfType(typeof(ClientServerInteractor), out var interactor);
        Assert.True(((ClientServerInteractor)interactor).AdminPanelServer.MadePublic.Value);
    }

    [Fact]
    public void PanelHidesOnServerAndInPublicRoom()
    {
        Assert.False(new Scene(true, false).Panel.activeSelf);
        Assert.False(new Scene(false, true).Panel.activeSelf);
    }

    [Fact]
    public void ServerLogsSpeedhackWhenReplyIsMoreThanThreeSecondsOff()
    {
        var output = new StringWriter();
        // The stub's Debug.Log writes to Console, so redirecting it here captures the server's log
        // lines.
        Console.SetOut(output);
        var scene = new Scene(true, false, "Guest7");

        scene.Player.SendMessage("StopwatchResponseServerRpc", 3);
        Assert.DoesNotContain("SPEEDHACK", output.ToString());

        scene.Player.SendMessage("StopwatchResponseServerRpc", 4);
        Assert.Contains("Player Guest7 SPEEDHACK DETECTED!", output.ToString());
    }
}
