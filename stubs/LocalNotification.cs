// Stand-in for the phone's local notification service: it keeps the scheduled notifications by
// id and prints each one scheduled and each one cancelled. Nothing is shown on a screen.
using System;
using System.Collections.Generic;

public static class LocalNotification
{
    internal static readonly Dictionary<int, string> programadas = new Dictionary<int, string>();

    public static void SendNotification(int id, long delaySeconds, string message)
    {
        programadas[id] = message;
        Console.WriteLine("notification " + id + " in " + delaySeconds + " s: " + message);
    }

    public static void CancelNotification(int id)
    {
        programadas.Remove(id);
        Console.WriteLine("notification " + id + " cancelled");
    }
}
