/*
 * Looks up, through a WMI query, any Plug and Play device whose name contains a fixed string, then
 * writes "connected" or "not connected" to a status file and to the console.
 */
using System;
using System.IO;
using System.Management;

class Program
{
    static void Main(string[] args)
    {
        string deviceName = "Vive Pro Multimedia Camera"; // Replace with the name of your Vive tracker or sensor
        string statusFileName = "viveStatus.txt";

        // Check if the Vive Pro tracker is connected
        bool isViveConnected = IsDeviceConnected(deviceName);

        // Overwrites the file on each run, so it holds only the latest result.
        using (StreamWriter writer = new StreamWriter(statusFileName))
        {
            if (isViveConnected)
            {
                writer.WriteLine("connected");
                Console.WriteLine("connected");
            }
            else
            {
                writer.WriteLine("not connected");
                Console.WriteLine("not connected");
            }
        }
    }

    static bool IsDeviceConnected(string deviceName)
    {
        // Escapes backslashes and single quotes so the name fits inside the quoted WQL LIKE
        // pattern.
        string escapedName = deviceName == null ? null : deviceName.Replace("\\", "\\\\").Replace("'", "\\'");
        using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PnPEntity WHERE Name LIKE '%" + escapedName + "%'"))
        {
            // The first match returns true, and the using block still disposes the searcher on
            // that early exit.
            foreach (ManagementBaseObject device in searcher.Get())
            {
                return true;
            }
        }

        return false;
    }
}
