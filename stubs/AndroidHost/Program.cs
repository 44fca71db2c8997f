// The device host, part of the Android stand-in: a console program that plays the device. It
// starts the app's activity marked MainLauncher, prints the screen as text and takes the user's
// actions as typed commands, one a line. An optional argument is the data folder, made the app's
// HOME so that a fresh device can be started.
using System;
using System.IO;
using System.Reflection;
using Android.App;

if (args.Length > 0)
{
    Directory.CreateDirectory(args[0]);
    Environment.SetEnvironmentVariable("HOME", Path.GetFullPath(args[0]));
}

var device = Device.Start(Assembly.Load("CoachingOrganizer"));
Console.Write(device.Print());
string line;
while (device.Running && (line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    try
    {
        Console.Write(device.Run(line));
    }
    catch (Exception e)
    {
        Console.WriteLine("error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
    }
}
