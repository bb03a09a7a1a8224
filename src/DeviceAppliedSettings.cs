/*
 * Pending ASIO settings layered over the settings the device reports. It listens to the shared
 * DeviceAudioSettings, copies each changed value into its own properties, resetting the stored
 * baseline for buffer size and offset, and re-raises the event under the same name. Load takes a
 * full snapshot and reads the MMCSS flag from the current user's registry; Save writes that flag
 * back, sends buffer size and then safety offset to the device, and waits a second after any
 * device write.
 */
using Microsoft.Win32;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace BraveVex
{
    public class DeviceAppliedSettings : StoredSettings, INotifyPropertyChanged
    {
    const string regKeyStr = @"Software\BriviMex\Thunderbolt";
    /// <summary>
    /// Opened, or created if missing, when the object is built and kept open for Load and Save.
    /// </summary>
    RegistryKey regKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Default).CreateSubKey(regKeyStr);
    DeviceAudioSettings DeviceSettings;
    AntelopeDevice Device;

    #region Property Changed Events
    /// <summary>
    ///Declaring the PropertyChanged Event
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Handling the PropertyChanged Event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnDeviceSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // A device-side change of buffer size or offset replaces both the stored and the pending
      // value, so an unsaved edit of that setting is dropped.
      switch (e.PropertyName)
      {
          case "DevicePresent":
          DevicePresent = DeviceSettings.DevicePresent;
          break;

          case "DeviceName":
          DeviceName = DeviceSettings.DeviceName;
          break;

          case "SerialNumber":
          SerialNumber = DeviceSettings.SerialNumber;
          break;

          case "SampleRate":
          SampleRate = DeviceSettings.SampleRate;
          break;

          case "BufferSize":
          storedBufferSize = DeviceSettings.BufferSize;
          BufferSize = storedBufferSize;
          break;

          case "TxOffset":
          storedTxOffset = DeviceSettings.TxOffset;
          TxOffset = storedTxOffset;

          break;

          case "NumChannels":
          NumChannels = DeviceSettings.NumChannels;
          break;
      }
      // Raised for every property name, including names not handled above.
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(e.PropertyName));
    }

    #endregion

    public DeviceAppliedSettings(AntelopeDevice device, DeviceAudioSettings deviceSettings)
    {

      Device = device;
      DeviceSettings = deviceSettings;

      //Subscribe to the setting change event
      DeviceSettings.PropertyChanged += new PropertyChangedEventHandler(OnDeviceSettingsPropertyChanged);
    }

      public override void Load()
      {
          DevicePresent = DeviceSettings.DevicePresent;
          DeviceName = DeviceSettings.DeviceName;
          SerialNumber = DeviceSettings.SerialNumber;
          NumChannels = DeviceSettings.NumChannels;
          SampleRate = DeviceSettings.SampleRate;
          // A missing value reads as 1, so MMCSS registration defaults to on; the stored copy is
          // kept as the baseline.
          RegisterWithMMCSS = storedRegWithMMCSS = (int)regKey.GetValue("mmcss", 1) != 0;
          storedTxOffset = DeviceSettings.TxOffset;
          TxOffset = storedTxOffset;
          storedBufferSize = DeviceSettings.BufferSize;
          BufferSize = storedBufferSize;
      }

      public override void Save()
    {
      // The registry is written on every Save, whether or not the flag changed.
      storedRegWithMMCSS = RegisterWithMMCSS;
      regKey.SetValue("mmcss", (RegisterWithMMCSS ? 1 : 0), RegistryValueKind.DWord);
      regKey.Flush();

      var RequiresDelay = false;

      //Always set buffer size first as the library resets the safety offset on setting it
      if (storedBufferSize != BufferSize)
      {
        RequiresDelay = true;
        Cursor.Current = Cursors.WaitCursor;
        storedBufferSize = BufferSize;
        Device.SetBufferSize(storedBufferSize);
      }
      
      //Set safety offset, also after a new buffer size, which resets it on the device
      if (storedTxOffset != TxOffset || RequiresDelay)
      {
        RequiresDelay = true;
        Cursor.Current = Cursors.WaitCursor;
        storedTxOffset = TxOffset;
        Device.SetTxOffset(storedTxOffset);
      }

      // The one-second sleep blocks the UI thread with the wait cursor shown, after any buffer
      // size or offset write.
      if (RequiresDelay)
      {
        Thread.Sleep(1000);
        Cursor.Current = Cursors.Default;
      }
    }
  }
}
