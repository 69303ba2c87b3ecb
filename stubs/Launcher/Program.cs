// Stand-in for Android's launcher and the phone: starts the app, then prints the screen after each
// typed touch. A line that answers an open prompt or confirm goes to it instead.
using System;
using Android.StandIn;
using Launcher;

var screen = new Screen();
var activity = screen.Launch(args.Length > 0 ? args[0] : null);
Console.WriteLine(screen.Render());
string line;
while ((line = Console.ReadLine()?.Trim()) != null && line != "quit")
{
    if (line.Length == 0) continue;
    try
    {
        if (Phone.Answer(line)) Phone.WaitIdle();
        else screen.Do(line);
    }
    catch (Exception e)
    {
        Console.WriteLine($"[?] {e.GetBaseException().Message}");
    }
    if (activity.IsFinishing)
    {
        Console.WriteLine("[finished]");
        break;
    }
    Console.WriteLine(screen.Render());
}
Phone.Run(activity.PerformStop);
