// Stand-in for the Windows device notification service. On Windows, registering a window makes the
// system send it WM_DEVICECHANGE when the interface is plugged in or removed. Here the simulated
// device's appearance and disappearance (DeviceControlLibrary) is delivered to the window's WndProc
// the same way, on the window's own thread.
using System;
using System.Reflection;
using System.Windows.Forms;

namespace BraveVex
{
  public static class AntelopeDeviceNotification
  {
    const int WM_DEVICECHANGE = 0x0219;
    const int DBT_DEVICEARRIVAL = 0x8000;
    const int DBT_DEVICEREMOVECOMPLETE = 0x8004;

    public static void RegisterAntelopeDeviceNotification(IntPtr handle)
    {
      Control window = Control.FromHandle(handle);
      MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
      DeviceControlLibrary.PresenceChanged += delegate (bool present)
      {
        Message m = Message.Create(handle, WM_DEVICECHANGE, (IntPtr)(present ? DBT_DEVICEARRIVAL : DBT_DEVICEREMOVECOMPLETE), IntPtr.Zero);
        try
        {
          window.BeginInvoke(new MethodInvoker(delegate { wndProc.Invoke(window, new object[] { m }); }));
        }
        catch (InvalidOperationException)
        {
          // The window is gone: like a message to a destroyed window, it is dropped.
        }
      };
    }
  }
}
