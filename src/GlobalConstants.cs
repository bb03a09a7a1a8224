namespace BraveVex
{
  /// <summary>
  /// Buffer sizes the driver accepts: up to 1024 samples for 64 channels or fewer, up to 512 above.
  /// </summary>
  public static class GlobalConstants
  {
    public static readonly string[] allowedBufferSizesStr64 = { "8", "16", "32", "64", "128", "256", "512", "1024" };
    public static readonly int[] allowedBufferSizesInt64 = { 8, 16, 32, 64, 128, 256, 512, 1024 };

    public static readonly string[] allowedBufferSizesStr128 = { "8", "16", "32", "64", "128", "256", "512" };
    public static readonly int[] allowedBufferSizesInt128 = { 8, 16, 32, 64, 128, 256, 512 };

    /// <summary>
    /// The lists in use, chosen by the window from the device's channel count. They start as the
    /// wider 64-channel lists, so a device's size survives Load before the window picks the list.
    /// </summary>
    public static string[] allowedBufferSizesString = allowedBufferSizesStr64;
    public static int[] allowedBufferSizesInteger = allowedBufferSizesInt64;
  }
}
