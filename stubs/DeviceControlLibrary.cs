// Stand-in for the interface's driver control library, and for the device itself. The simulated
// device is a text file of key=value lines at the path in the environment variable BRAVEVEX_DEVICE:
// it is plugged in while that file exists. Setting a value writes it into the file (a buffer size
// resets txoffset to 0); a background check notices the file appearing, disappearing and changing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace BraveVex
{
  public static class DeviceControlLibrary
  {
    /// <summary>Raised from the background thread when the device is plugged in (true) or removed.</summary>
    public static event Action<bool> PresenceChanged;

    /// <summary>Raised from the background thread with the key of a value that changed on the device.</summary>
    public static event Action<string> ValueChanged;

    static DeviceControlLibrary()
    {
      new Thread(Check) { IsBackground = true, Name = "device check" }.Start();
    }

    static string FilePath
    {
      get { return Environment.GetEnvironmentVariable("BRAVEVEX_DEVICE"); }
    }

    public static bool IsPresent
    {
      get { return Read() != null; }
    }

    public static string GetString(string key)
    {
      var values = Read();
      string value = null;
      if (values != null)
        values.TryGetValue(key, out value);
      return value;
    }

    /// <summary>A value that is missing or not a number reads as 0.</summary>
    public static uint GetValue(string key)
    {
      uint value;
      uint.TryParse(GetString(key), out value);
      return value;
    }

    public static void SetValue(string key, uint value)
    {
      var lines = new List<string>(File.ReadAllLines(FilePath));
      int index = lines.FindIndex(line => line.Split('=')[0].Trim() == key);
      if (index < 0)
        lines.Add(key + "=" + value);
      else
        lines[index] = key + "=" + value;
      File.WriteAllLines(FilePath, lines);
      // As in the driver's library, setting a buffer size resets the safety offset.
      if (key == "buffersize")
        SetValue("txoffset", 0);
    }

    /// <summary>The device's values, or null when it is not plugged in.</summary>
    static Dictionary<string, string> Read()
    {
      if (string.IsNullOrEmpty(FilePath) || !File.Exists(FilePath))
        return null;
      var values = new Dictionary<string, string>();
      try
      {
        foreach (var line in File.ReadAllLines(FilePath))
        {
          int equals = line.IndexOf('=');
          if (equals > 0)
            values[line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
        }
      }
      catch (IOException)
      {
        return null;
      }
      return values;
    }

    static void Check()
    {
      var seen = Read();
      while (true)
      {
        Thread.Sleep(250);
        var now = Read();
        if ((now == null) != (seen == null))
        {
          seen = now;
          PresenceChanged?.Invoke(now != null);
          continue;
        }
        if (now == null)
          continue;
        // A key missing from a half-written file keeps its last value.
        foreach (var pair in now)
        {
          string before;
          if (seen.TryGetValue(pair.Key, out before) && before == pair.Value)
            continue;
          seen[pair.Key] = pair.Value;
          ValueChanged?.Invoke(pair.Key);
        }
      }
    }
  }
}
