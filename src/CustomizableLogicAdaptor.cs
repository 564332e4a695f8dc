using System;

/// <summary>
/// (Global namespace: PrdAdaptor, outside ALRIRIO, forwards its port lock calls here.)
/// The communication port lock shared by the windows that talk to a drive: one owner (any
/// key object) may hold the port at a time; EndCommunication must be called with that key.
/// </summary>
public static class CustomizableLogicAdaptor
{
    /// <summary>
    /// A function code value that stands for "password locked" (see Common.readF00Protect).
    /// </summary>
    public const ushort PW_LOCKED_CODE = 0x8000;

    private static readonly object s_sync = new object();
    private static object s_lockOwner = null;
    private static int s_nLockCount = 0;
    private static readonly System.Collections.Generic.Dictionary<object, int> s_communicating = new System.Collections.Generic.Dictionary<object, int>();
    private static int s_nKyoku = -1;

    public static int LockedKyoku
    {
        get { lock (s_sync) {
            return s_nKyoku;
        }}
    }

    /// <summary>
    /// Takes the port for key (again for the same key: counted). False when another key
    /// holds it.
    /// </summary>
    public static bool StartCommunicationWithPortLock(object key, int nKyoku)
    {
        if (key == null)
        {
            return false;
        }
        lock (s_sync) {
            if (s_lockOwner != null && !ReferenceEquals(s_lockOwner, key)) {
                return false;
            }
            s_lockOwner = key;
            s_nLockCount++;
            s_nKyoku = nKyoku;
            AddCommunication(key);
            return true;
        }
    }

    /// <summary>
    /// Starts a communication without taking the port; refused while another key holds it.
    /// </summary>
    public static bool StartCommunicationWithoutPortLock(object key)
    {
        lock (s_sync) {
            if (s_lockOwner != null && !ReferenceEquals(s_lockOwner, key)) {
                return false;
            }
            if (key != null) {
                AddCommunication(key);
            }
            return true;
        }
    }

    public static bool IsCommunicating()
    {
        lock (s_sync)
        {
            return s_communicating.Count > 0;
        }
    }

    public static bool IsPortLocked()
    {
        lock (s_sync)
        {
            return s_lockOwner != null;
        }
    }

    public static object GetPortLockObject()
    {
        lock (s_sync)
        {
            return s_lockOwner;
        }
    }

    public static void EndCommunication(object key)
    {
        lock (s_sync) {
            int nCount;
            if (key != null && s_communicating.TryGetValue(key, out nCount)) {
                if (nCount <= 1) {
                    s_communicating.Remove(key);
                }
                else {
                    s_communicating[key] = nCount - 1;
                }
            }
            if (s_lockOwner != null && ReferenceEquals(s_lockOwner, key)) {
                s_nLockCount--;
                if (s_nLockCount <= 0) {
                    s_lockOwner = null;
                    s_nLockCount = 0;
                    s_nKyoku = -1;
                }
            }
        }
    }

    private static void AddCommunication(object key)
    {
        int nCount;
        s_communicating.TryGetValue(key, out nCount);
        s_communicating[key] = nCount + 1;
    }

    public static bool IsPwLockedCode(ushort usValue)
    {
        return (usValue & PW_LOCKED_CODE) != 0;
    }
}
