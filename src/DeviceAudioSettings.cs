/*
 * Holds the device's latest reported values for listeners to watch; all seven setters go through
 * Set, so comparing, storing and notifying happen in the same order everywhere.
 */
using System;
using System.ComponentModel;

namespace BraveVex
{
  /// <summary>
  /// The values the device reports. Each setter raises PropertyChanged under its own name, only
  /// when the value really changes.
  /// </summary>
  public class DeviceAudioSettings : INotifyPropertyChanged
  {
    public event PropertyChangedEventHandler PropertyChanged;

    bool devicePresent;
    string deviceName;
    string serialNumber;
    UInt32 sampleRate;
    UInt32 bufferSize;
    UInt32 txOffset;
    UInt32 numChannels;

    void Set<T>(ref T field, T value, string name)
    {
      // Static object.Equals treats two nulls as equal, so setting a null DeviceName to null
      // raises nothing; numbers and bools compare by value.
      if (Equals(field, value))
        return;
      field = value;
      // Raised after the field is stored, so a handler reading the property sees the new value; it
      // runs on the setter's thread, which may be the control library's background thread.
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }

    public bool DevicePresent { get { return devicePresent; } set { Set(ref devicePresent, value, "DevicePresent"); } }
    public string DeviceName { get { return deviceName; } set { Set(ref deviceName, value, "DeviceName"); } }
    public string SerialNumber { get { return serialNumber; } set { Set(ref serialNumber, value, "SerialNumber"); } }
    public UInt32 SampleRate { get { return sampleRate; } set { Set(ref sampleRate, value, "SampleRate"); } }
    public UInt32 BufferSize { get { return bufferSize; } set { Set(ref bufferSize, value, "BufferSize"); } }
    public UInt32 TxOffset { get { return txOffset; } set { Set(ref txOffset, value, "TxOffset"); } }
    public UInt32 NumChannels { get { return numChannels; } set { Set(ref numChannels, value, "NumChannels"); } }
  }
}
