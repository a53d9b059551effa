/*
 * Binds four native numeric routines from the psoahp library and connects the library's error and
 * string reporting back to .NET. The static constructor runs two preparation hooks, then creates
 * an ExceptionHelper and a StringHelper, which forces their static constructors to run and
 * register managed callbacks with the native side before the first extern call goes ahead. When
 * native code reports an error through one of those callbacks, a matching .NET exception is built
 * and stored in PendingException, which keeps one slot per thread plus a shared count. A caller
 * can check Pending or call Retrieve after a native call, and Retrieve empties the slot, so each
 * exception is handed out once.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;

namespace AhpCtrl {
  internal partial class PsoAhpNative {
    /// <summary>
    /// Typed as object and set in the static constructor; constructing the helpers is what runs
    /// their static constructors, which register the native callbacks.
    /// </summary>
    protected static object exceptionHelper;
    protected static object stringHelper;

    /// <summary>
    /// Reads size and matrix and writes results into weights, which the caller must allocate; the
    /// returned double comes straight from native code. Arrays must be at least as long as the
    /// native routine expects for that size, and no length is checked before the call.
    /// </summary>
    [DllImport("psoahp", EntryPoint = "CSharp_ahp_calc_em")]
    public static extern double AhpCalcEm(int size, [In] [MarshalAs(UnmanagedType.LPArray)] double[] matrix, [Out] [MarshalAs(UnmanagedType.LPArray)] double[] weights);

    /// <summary>
    /// Same array rules as AhpCalcEm: matrix is passed in only and weights is filled by native
    /// code, while mode, value1 and value2 are passed through by value.
    /// </summary>
    [DllImport("psoahp", EntryPoint = "CSharp_ahp_ci")]
    public static extern double AhpCi(int size, [In] [MarshalAs(UnmanagedType.LPArray)] double[] matrix, [Out] [MarshalAs(UnmanagedType.LPArray)] double[] weights, int mode, double value1, double value2);

    /// <summary>
    /// matrix is marked In and Out, so entries the native routine changes come back in the caller's
    /// array; weights is output only and must be allocated by the caller.
    /// </summary>
    [DllImport("psoahp", EntryPoint = "CSharp_ahp_adjust")]
    public static extern double AhpAdjust(int size, [In] [Out] [MarshalAs(UnmanagedType.LPArray)] double[] matrix, double value1, double value2, [Out] [MarshalAs(UnmanagedType.LPArray)] double[] weights, int option1, int option2, int option3, double value3, double value4, double value5, int option4);

    /// <summary>
    /// Like AhpAdjust it may rewrite matrix in place and fills weights, but it takes one fewer int
    /// option and a different order of scalars, so arguments must follow this exact signature.
    /// </summary>
    [DllImport("psoahp", EntryPoint = "CSharp_ahp_fill")]
    public static extern double AhpFill(int size, [In] [Out] [MarshalAs(UnmanagedType.LPArray)] double[] matrix, double value1, double value2, [Out] [MarshalAs(UnmanagedType.LPArray)] double[] weights, int option1, double value3, double value4, double value5, int option2);

    /// <summary>
    /// Runs once, before any static member of the class, extern methods included, is first used.
    /// PrepareRuntime runs before PrepareModule, and both run before either helper is created.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    static PsoAhpNative() {
      PrepareRuntime();
      PrepareModule();
      exceptionHelper = new PsoAhpNative.ExceptionHelper();
      stringHelper = new PsoAhpNative.StringHelper();
    }

    /// <summary>
    /// Each instance repeats PrepareModule before OnPsoAhpNativeCreated receives it, so that call
    /// sees the instance only after this step.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public PsoAhpNative() {
      PrepareModule();
      OnPsoAhpNativeCreated(this);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void PrepareRuntime() { fDDvfcaRNi3rDaCLVD.shY6UdTXwB0uyQfJ4c.kLjw4iIsCLsZtxc4lksN0j(); }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void PrepareModule() { PIp3ZHfsEnllQkWYvv.cgsDXTrfLjybqms5qc.xsX35Z0zcd9h9(); }

    protected partial class ExceptionHelper {
      /// <summary>
      /// Each callback is kept in a static field so it stays reachable while the native library
      /// holds a pointer to it; if the garbage collector reclaimed one, a later native error report
      /// would call into freed memory.
      /// </summary>
      private static object applicationDelegate;
      private static object arithmeticDelegate;
      private static object divideByZeroDelegate;
      private static object indexOutOfRangeDelegate;
      private static object invalidCastDelegate;
      private static object invalidOperationDelegate;
      private static object ioDelegate;
      private static object nullReferenceDelegate;
      private static object outOfMemoryDelegate;
      private static object overflowDelegate;
      private static object systemDelegate;
      private static object argumentDelegate;
      private static object argumentNullDelegate;
      private static object argumentOutOfRangeDelegate;

      /// <summary>
      /// The native side receives the eleven callbacks by position, so swapping two arguments would
      /// make it raise the wrong exception type.
      /// </summary>
      [DllImport("psoahp", EntryPoint = "SWIGRegisterExceptionCallbacks_psoahp")]
      public static extern void RegisterExceptionCallbacks(ExceptionDelegate applicationCallback, ExceptionDelegate arithmeticCallback, ExceptionDelegate divideByZeroCallback, ExceptionDelegate indexOutOfRangeCallback, ExceptionDelegate invalidCastCallback, ExceptionDelegate invalidOperationCallback, ExceptionDelegate ioCallback, ExceptionDelegate nullReferenceCallback, ExceptionDelegate outOfMemoryCallback, ExceptionDelegate overflowCallback, ExceptionDelegate systemCallback);

      [DllImport("psoahp", EntryPoint = "SWIGRegisterExceptionArgumentCallbacks_psoahp")]
      public static extern void RegisterExceptionArgumentCallbacks(ExceptionArgumentDelegate argumentCallback, ExceptionArgumentDelegate argumentNullCallback, ExceptionArgumentDelegate argumentOutOfRangeCallback);

      /// <summary>
      /// Each SetPending variant first takes any exception already pending on this thread and wraps
      /// it as the inner exception, then stores the new one. Because RetrievePending empties the
      /// slot first, the following Set never finds it filled and so never throws; repeated native
      /// errors form a chain with the newest outermost.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      private static void SetPendingApplicationException(object message) { SetPending(new ApplicationException((string) message, (Exception) RetrievePending())); }
      [MethodImpl(MethodImplOptions.NoInlining)]
      private static void SetPendingArithmeticException(object message) { SetPending(new ArithmeticException((string) message, (Exception) RetrievePending())); }
      [MethodImpl(MethodImplOptions.NoInlining)]
      private static void SetPendingDivideByZeroException(object message) { SetPending(new DivideByZeroException((string) message, (Exception) RetrievePending())); }
      [MethodImpl(MethodImplOptions.NoInlining)]
      private static void SetPendingIndexOutOfRangeException(object message) { SetPending(new IndexOutOfRangeException((string) message, (Exception) RetrievePending())); }
      [MethodImpl(MethodImplOptions.NoInlining)]
      private static void SetPendingInvalidCastException(object message) { SetPending(new InvalidCastException((string) message, (Exception) RetrievePending())); }
      [MethodImpl(MethodImplOptions.NoInlining)]
      private static void SetPendingInvalidOperationException(object message) { SetPending(new InvalidOperationException((string) message, (Exception) RetrievePending())); }
      [MethodImpl(MethodImplOptions.NoInlining)]
      private static void SetPendingIOException(object message) { SetPending(new System.IO.IOException((string) message, (Exception) RetrievePending())); }
      [MethodImpl(MethodImplOptions.NoInlining)]
      private static void SetPendingNullReferenceException(object message) { SetPending(new NullReferenceException((string) message, (Exception) RetrievePending())); }
      [MethodImpl(MethodImplOptions.NoInlining)]
      private static void SetPendingOutOfMemoryException(object message) { SetPending(new OutOfMemoryException((string) message, (Exception) RetrievePending())); }
      [MethodImpl(MethodImplOptions.NoInlining)]
      private static void SetPendingOverflowException(object message) { SetPending(new OverflowException((string) message, (Exception) RetrievePending())); }
      [MethodImpl(MethodImplOptions.NoInlining)]
      private static void SetPendingSystemException(object message) { SetPending(new SystemException((string) message, (Exception) RetrievePending())); }
      /// <summary>
      /// ArgumentException has a constructor taking message, parameter name and inner exception
      /// together, so the previous pending exception is kept intact here.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      private static void SetPendingArgumentException(object message, object paramName) { SetPending(new ArgumentException((string) message, (string) paramName, (Exception) RetrievePending())); }

      /// <summary>
      /// ArgumentNullException has no constructor taking both a parameter name and an inner
      /// exception, so the previous exception's message is appended to the new message, with a
      /// looked-up string between them, and the previous exception object itself is dropped.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      private static void SetPendingArgumentNullException(object message, object paramName) {
        Exception inner = (Exception) RetrievePending();
        if (inner != null)
          message = Concat(message, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(14014), GetMessage(inner));
        // This constructor takes paramName first and message second, the reverse of the
        // ArgumentException call above.
        SetPending(new ArgumentNullException((string) paramName, (string) message));
      }

      /// <summary>
      /// Same flattening as SetPendingArgumentNullException: only the inner exception's message
      /// survives, joined into the new text.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      private static void SetPendingArgumentOutOfRangeException(object message, object paramName) {
        Exception inner = (Exception) RetrievePending();
        if (inner != null)
          message = Concat(message, OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(14014), GetMessage(inner));
        SetPending(new ArgumentOutOfRangeException((string) paramName, (string) message));
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      static ExceptionHelper() {
        // If this check returns false the constructor stops here: no delegates are created and
        // none of these handlers is registered with the native side.
        if (!OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.RFWbj6d3X1(700))
          return;
        PrepareRuntime();
        PrepareModule();
        // Each delegate wraps the SetPending method of the matching kind; the three argument
        // variants use ExceptionArgumentDelegate because they also take a parameter name.
        applicationDelegate = new ExceptionDelegate(SetPendingApplicationException);
        arithmeticDelegate = new ExceptionDelegate(SetPendingArithmeticException);
        divideByZeroDelegate = new ExceptionDelegate(SetPendingDivideByZeroException);
        indexOutOfRangeDelegate = new ExceptionDelegate(SetPendingIndexOutOfRangeException);
        invalidCastDelegate = new ExceptionDelegate(SetPendingInvalidCastException);
        invalidOperationDelegate = new ExceptionDelegate(SetPendingInvalidOperationException);
        ioDelegate = new ExceptionDelegate(SetPendingIOException);
        nullReferenceDelegate = new ExceptionDelegate(SetPendingNullReferenceException);
        outOfMemoryDelegate = new ExceptionDelegate(SetPendingOutOfMemoryException);
        overflowDelegate = new ExceptionDelegate(SetPendingOverflowException);
        systemDelegate = new ExceptionDelegate(SetPendingSystemException);
        argumentDelegate = new ExceptionArgumentDelegate(SetPendingArgumentException);
        argumentNullDelegate = new ExceptionArgumentDelegate(SetPendingArgumentNullException);
        argumentOutOfRangeDelegate = new ExceptionArgumentDelegate(SetPendingArgumentOutOfRangeException);
        // Both registrations run only after every field above is assigned, so this constructor
        // never hands the native side a null callback.
        RegisterExceptionCallbacks((ExceptionDelegate) applicationDelegate, (ExceptionDelegate) arithmeticDelegate, (ExceptionDelegate) divideByZeroDelegate, (ExceptionDelegate) indexOutOfRangeDelegate, (ExceptionDelegate) invalidCastDelegate, (ExceptionDelegate) invalidOperationDelegate, (ExceptionDelegate) ioDelegate, (ExceptionDelegate) nullReferenceDelegate, (ExceptionDelegate) outOfMemoryDelegate, (ExceptionDelegate) overflowDelegate, (ExceptionDelegate) systemDelegate);
        RegisterExceptionArgumentCallbacks((ExceptionArgumentDelegate) argumentDelegate, (ExceptionArgumentDelegate) argumentNullDelegate, (ExceptionArgumentDelegate) argumentOutOfRangeDelegate);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public ExceptionHelper() {
        PrepareModule();
        OnExceptionHelperCreated(this);
      }

      /// <summary>
      /// These wrappers forward to PendingException, so every callback above shares its per-thread
      /// slot and shared count.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static object RetrievePending() { return PsoAhpNative.PendingException.Retrieve(); }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static void SetPending(object exception) { PsoAhpNative.PendingException.Set(exception); }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static object GetMessage(object exception) { return ((Exception) exception).Message; }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static object Concat(object first, object second, object third) { return string.Concat((string) first, (string) second, (string) third); }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static void PrepareRuntime() { fDDvfcaRNi3rDaCLVD.shY6UdTXwB0uyQfJ4c.kLjw4iIsCLsZtxc4lksN0j(); }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static void PrepareModule() { PIp3ZHfsEnllQkWYvv.cgsDXTrfLjybqms5qc.xsX35Z0zcd9h9(); }
    }

    public partial class PendingException {
      /// <summary>
      /// ThreadStatic gives each thread its own slot, so an exception set while native code runs on
      /// one thread is retrieved only by that same thread.
      /// </summary>
      [ThreadStatic]
      private static Exception pendingException;
      /// <summary>
      /// Shared by all threads; since a thread can hold at most one pending exception, it counts
      /// the threads whose slot is filled. Set and Retrieve change it under a lock, and readers use
      /// it as a quick check before touching the per-thread slot.
      /// </summary>
      private static int numExceptionsPending;

      /// <summary>
      /// True only when some thread has an exception pending and this thread is one of them; for
      /// example, a count of 2 with this thread's slot null still gives false.
      /// </summary>
      public static bool Pending {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get {
          bool pending = false;
          if (numExceptionsPending > 0)
            if (pendingException != null)
              pending = true;
          return pending;
        }
      }

      /// <summary>
      /// A thread may hold one pending exception at a time: if its slot is already filled, Set
      /// throws an ApplicationException whose message embeds the existing exception's text and
      /// whose inner exception is the new one, leaving the slot and count unchanged.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void Set(object exception) {
        Type lockType;

        if (pendingException != null)
          throw new ApplicationException((string) Concat(OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(14054), pendingException.ToString(), OlVyAav8UAXyst5u8Z.R6mBuvexa2I4lPHXtU.XHubtwtPYa(11690)), (Exception) exception);
        pendingException = (Exception) exception;
        // The lock is the Type object resolved from a fixed token; Retrieve resolves the same
        // token, so both serialise their updates of the shared count on one object.
        Enter(lockType = GetTypeFromHandle(ResolveTypeHandle(33554468)));
        try {
          numExceptionsPending++;
        }
        finally {
          Exit(lockType);
        }
      }

      /// <summary>
      /// Returns null when nothing is pending on this thread; otherwise hands back the exception,
      /// empties the slot and lowers the shared count, so a second call right after returns null.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static Exception Retrieve() {
        Exception exception = null;
        Type lockType;

        if (numExceptionsPending > 0) {
          if (pendingException != null) {
            exception = pendingException;
            pendingException = null;
            Enter(lockType = GetTypeFromHandle(ResolveTypeHandle(33554468)));
            try {
              numExceptionsPending--;
            }
            finally {
              Exit(lockType);
            }
          }
        }
        return exception;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public PendingException() {
        PrepareModule();
        OnPendingExceptionCreated(this);
      }

      /// <summary>
      /// Runs the same two preparation hooks, in the same order as the outer class, before Set or
      /// Retrieve can first run.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      static PendingException() {
        PrepareRuntime();
        PrepareModule();
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static object Concat(object first, object second, object third) { return string.Concat((string) first, (string) second, (string) third); }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static RuntimeTypeHandle ResolveTypeHandle(int token) { return LOdoIimvp9KYJFJ7IO.mC3jdkcx3IBVel5VPG.BTX35ZDWlTolA(token); }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static Type GetTypeFromHandle(RuntimeTypeHandle handle) { return Type.GetTypeFromHandle(handle); }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static void Enter(object lockObject) { Monitor.Enter(lockObject); }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static void Exit(object lockObject) { Monitor.Exit(lockObject); }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static void PrepareModule() { PIp3ZHfsEnllQkWYvv.cgsDXTrfLjybqms5qc.xsX35Z0zcd9h9(); }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static void PrepareRuntime() { fDDvfcaRNi3rDaCLVD.shY6UdTXwB0uyQfJ4c.kLjw4iIsCLsZtxc4lksN0j(); }
    }

    protected partial class StringHelper {
      /// <summary>
      /// Kept in a static field for the same reason as the exception delegates: the native library
      /// holds a pointer to it after registration.
      /// </summary>
      private static object stringDelegate;

      [DllImport("psoahp", EntryPoint = "SWIGRegisterStringCallback_psoahp")]
      public static extern void RegisterStringCallback(StringDelegate stringCallback);

      /// <summary>
      /// Returns its argument as a string; any conversion from native text happens in the
      /// marshalling for StringDelegate, not in this method.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      private static string CreateString(object text) { return (string) text; }

      /// <summary>
      /// Registers the string callback once, the first time StringHelper is used, which the outer
      /// static constructor forces by creating an instance.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      static StringHelper() {
        PrepareRuntime();
        PrepareModule();
        stringDelegate = new StringDelegate(CreateString);
        RegisterStringCallback((StringDelegate) stringDelegate);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public StringHelper() {
        PrepareModule();
        OnStringHelperCreated(this);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static void PrepareRuntime() { fDDvfcaRNi3rDaCLVD.shY6UdTXwB0uyQfJ4c.kLjw4iIsCLsZtxc4lksN0j(); }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static void PrepareModule() { PIp3ZHfsEnllQkWYvv.cgsDXTrfLjybqms5qc.xsX35Z0zcd9h9(); }
    }
  }
}
