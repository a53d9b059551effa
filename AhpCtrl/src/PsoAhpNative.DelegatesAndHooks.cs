namespace AhpCtrl
{
  internal partial class PsoAhpNative {
    // The callbacks that psoahp is handed for its exceptions and strings.
    public delegate void cjGSfF5b3ERKgpXiO6(string message);
    public delegate void VBfGwlsaOCimZI7teY(string message, string paramName);
    public delegate string Yfcoxp2u8bmeh82Vwa(string message);

    // The obfuscator's constructor hooks; they do nothing.
    private static void JAUmdmBqBfeiUDbMJ2M(object o) { }
    private static void wu2qYYUaQaBWIkJ9mnM(object o) { }
    private static void RtkGHeUvRwqlx02BLQt(object o) { }
    private static void WaNDaUUJRjZPGFN4o4P(object o) { }
  }
}
