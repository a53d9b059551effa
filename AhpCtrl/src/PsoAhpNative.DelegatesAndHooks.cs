namespace AhpCtrl
{
  internal partial class PsoAhpNative {
    // The callbacks that psoahp is handed for its exceptions and strings.
    public delegate void ExceptionDelegate(string message);
    public delegate void ExceptionArgumentDelegate(string message, string paramName);
    public delegate string StringDelegate(string message);

    // The obfuscator's constructor hooks; they do nothing.
    private static void OnPsoAhpNativeCreated(object o) { }
    private static void OnExceptionHelperCreated(object o) { }
    private static void OnPendingExceptionCreated(object o) { }
    private static void OnStringHelperCreated(object o) { }
  }
}
