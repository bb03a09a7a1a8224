namespace BraveVex
{
  /// <summary>
  /// The interface as its driver's control library shows it. Fills DeviceAudioSettings when the
  /// device is attached and whenever the library reports a change, which it does from its own
  /// background thread; sends new buffer sizes and offsets to the device.
  /// </summary>
  public class AntelopeDevice
  {
    DeviceAudioSettings DeviceSettings;

    public AntelopeDevice(DeviceAudioSettings deviceSettings)
    {
      DeviceSettings = deviceSettings;

      // Read at once, so DeviceAppliedSettings.Load finds a device that is already plugged in.
      if (DeviceControlLibrary.IsPresent)
        OnDeviceAttached();
    }

    /// <summary>
    /// Reads every value into the settings, DevicePresent last, and listens for changes.
    /// </summary>
    public void OnDeviceAttached()
    {
      DeviceControlLibrary.ValueChanged -= OnValueChanged;
      DeviceControlLibrary.ValueChanged += OnValueChanged;
      foreach (var key in new[] { "name", "serial", "samplerate", "channels", "buffersize", "txoffset" })
        OnValueChanged(key);
      DeviceSettings.DevicePresent = true;
    }

    public void OnDeviceRemoved()
    {
      DeviceControlLibrary.ValueChanged -= OnValueChanged;
      DeviceSettings.DevicePresent = false;
    }

    public void SetBufferSize(uint bufferSize)
    {
      DeviceControlLibrary.SetValue("buffersize", bufferSize);
    }

    public void SetTxOffset(uint txOffset)
    {
      DeviceControlLibrary.SetValue("txoffset", txOffset);
    }

    void OnValueChanged(string key)
    {
      switch (key)
      {
        case "name":
          DeviceSettings.DeviceName = DeviceControlLibrary.GetString(key);
          break;
        case "serial":
          DeviceSettings.SerialNumber = DeviceControlLibrary.GetString(key);
          break;
        case "samplerate":
          DeviceSettings.SampleRate = DeviceControlLibrary.GetValue(key);
          break;
        case "channels":
          DeviceSettings.NumChannels = DeviceControlLibrary.GetValue(key);
          break;
        case "buffersize":
          DeviceSettings.BufferSize = DeviceControlLibrary.GetValue(key);
          break;
        case "txoffset":
          DeviceSettings.TxOffset = DeviceControlLibrary.GetValue(key);
          break;
      }
    }
  }
}
