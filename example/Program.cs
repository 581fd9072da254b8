/*
 * With "server", builds a server scene named by args[1], ticks FixedUpdate 300 times, then sends
 * each later argument to StopwatchResponseServerRpc as whole seconds. Otherwise builds a client
 * scene, public if args[1] is "public", prints the panel, presses Go Public when the panel shows
 * and prints again, then sends OnDestroy.
 */
using System;

public static class Program
{
    public static void Main(string[] args)
    {
        if(args[0] == "server")
        {
            var scene = new Scene(true, false, args[1]);
            for(int i = 0; i < 300; i++){
                scene.Player.SendMessage("FixedUpdate");
            }
            foreach(string seconds in args[2..]){
                scene.Player.SendMessage("StopwatchResponseServerRpc", int.Parse(seconds));
            }
            return;
        }

        var client = new Scene(false, args[1] == "public");
        Print(client);
        if(client.Panel.activeSelf)
        {
            client.GoPublic.onClick.Invoke();
            Print(client);
            Console.WriteLine($"mst.roomIsPublic: {client.Room.Properties.AsBool("mst.roomIsPublic", false)}");
        }
        client.Panel.SendMessage("OnDestroy");
    }

    private static void Print(Scene scene)
    {
        Console.WriteLine($"panel shown: {scene.Panel.activeSelf}; join code: {scene.JoinCode.text}; Go Public enabled: {scene.GoPublic.interactable}; setting enabled: {scene.Setting.interactable}");
    }
}
