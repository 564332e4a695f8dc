// Stand-in for the vendor's drive communication library FLoader.dll and for the drives behind the
// link. It simulates one or more drives (how many, which model, at which station numbers: the file
// drives.ini beside the exe) and answers every call from the state it holds: the link type and
// link settings (kept in a file under the user's application data), the connection table, and per
// drive the function-code values, the run state, the frequency command and the output frequency
// ramping to it, the terminal and monitor words and the alarms with their history.
//
// Public names others may call:
//   SimulatedDrives            the set of drives and the link (static)
//     .Current                 the drive that later calls address (chosen by ChangeTarget)
//     .Drives, .FindByStation(station), .ChangeTarget(listIndex), .TargetSlot
//   SimulatedDrive             one drive: OutputFrequency (Hz), OutputCurrent (A), OutputVoltage (V),
//     IsRunning, IsReverse, FrequencyCommand (Hz), InputTerminals, OutputTerminals, AlarmCode,
//     AlarmHistory, RaiseAlarm(code), ResetAlarm(), ClearAlarmHistory(), Read/Write by code,
//     Clock, SetClock(time) (the calendar clock).
//   The trace side (LoaderDoc.Module1) samples SimulatedDrives.Current for its trace buffers.
//   The keypad on the USB link holds copy slots of drives' codes (KeypadSlotCount,
//   KeypadSlotModel(slot), ReadKeypadSlot(slot, code)).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

/// <summary>Result of a function-code access, as the drive reports it (status bits 12-15).</summary>
public enum DriveAccessResult
{
    Ok = 0,
    FormatError = 1,
    CommandError = 2,
    AddressError = 4,
    WriteProtected = 3,
    RangeError = 6,
    Busy = 5,
    PasswordFunction = 8,
    PasswordReadWrite = 9,
    NoResponse = 15,
}

/// <summary>
/// One simulated drive. Every monitor word is computed from the run state at the time it is read;
/// the output frequency follows the frequency command with the acceleration and deceleration
/// times held in the drive's own function codes.
/// </summary>
public class SimulatedDrive
{
    private readonly object m_lock = new object();
    private readonly Dictionary<string, ushort> m_codes = new Dictionary<string, ushort>(StringComparer.Ordinal);
    private readonly HashSet<string> m_readOnly = new HashSet<string>(StringComparer.Ordinal);
    private readonly HashSet<string> m_defined = new HashSet<string>(StringComparer.Ordinal);
    private readonly HashSet<string> m_locked = new HashSet<string>(StringComparer.Ordinal);
    private readonly Dictionary<string, double> m_steps = new Dictionary<string, double>(StringComparer.Ordinal);
    private readonly Dictionary<string, CodeRange> m_ranges = new Dictionary<string, CodeRange>(StringComparer.Ordinal);

    /// <summary>Range of a code in its units, with the format and step that turn the word into a value.</summary>
    public class CodeRange
    {
        public double Min, Max, Step;
        public ushort Format;
    }
    private readonly List<ushort> m_alarmHistory = new List<ushort>();
    private DateTime m_lastUpdate = DateTime.UtcNow;
    private ushort m_pendingAlarm;
    private DateTime? m_tuningStart;        // auto-tuning in progress since
    private string m_tuningCode;
    private double m_outputHz;          // signed: negative while running in reverse
    private DateTime m_runStart = DateTime.UtcNow;
    private double m_runHours;
    private string m_password = "";
    private bool m_unlocked = true;
    private DateTime m_clockSet = new DateTime(2000, 1, 1);     // the clock as last set (an unset clock starts here)
    private DateTime m_clockSetAt = DateTime.UtcNow;            // when it was set

    public int Slot;                    // position in the connection table
    public int Station;                 // station number (kyoku)
    public int ModelIndex;              // XLoader.ini [KISYUINF] index
    public byte KisyuCode;              // model code nibble (format 17 bits 12-15)
    public byte GenerationCode;         // generation nibble (bits 8-11)
    public string Name = "";
    public string Serial = "";
    public ushort CapacityCode;
    public ushort RomVersion;
    public bool Online = true;          // answers on the link
    public bool Busy;                   // while true every access answers "busy" (result 5/7)

    /// <summary>True when a definition table (the model's defaults) has been loaded.</summary>
    public bool HasDefinition { get; private set; }

    internal SimulatedDrive() { }

    #region state the trace sampler and the monitors read
    /// <summary>Output frequency in Hz (absolute value).</summary>
    public double OutputFrequency { get { double f; lock (m_lock) { Update(); f = Math.Abs(m_outputHz); } RaisePending(); return f; } }
    /// <summary>Output frequency in Hz, negative in reverse.</summary>
    public double SignedOutputFrequency { get { lock (m_lock) { Update(); return m_outputHz; } } }
    public double FrequencyCommand { get { lock (m_lock) { return Scaled(SimulatedDrives.CodeFrequencyCommand, 0.01); } } }
    public double MaxFrequency
    {
        get
        {
            lock (m_lock)
            {
                double f = Scaled(SimulatedDrives.CodeMaxFrequency, 0.01);
                return f > 0 ? f : 60.0;
            }
        }
    }
    public bool IsRunning { get { lock (m_lock) { return RunCommand != 0 && AlarmCode == 0; } } }
    public bool IsReverse { get { lock (m_lock) { return RunCommand < 0; } } }
    /// <summary>Output current in A: magnetising current plus a load part growing with the frequency
    /// and an extra part while accelerating.</summary>
    public double OutputCurrent
    {
        get
        {
            lock (m_lock)
            {
                Update();
                double f = Math.Abs(m_outputHz);
                if (f <= 0.0) return 0.0;
                double rated = RatedCurrent;
                double target = Math.Abs(TargetHz());
                double current = rated * (0.35 + 0.45 * f / MaxFrequency);
                if (target > f + 0.01) current += rated * 0.3;
                return Math.Round(current, 2);
            }
        }
    }
    /// <summary>Output voltage in V: proportional to the frequency up to the rated voltage at the
    /// base frequency.</summary>
    public double OutputVoltage
    {
        get
        {
            lock (m_lock)
            {
                Update();
                double f = Math.Abs(m_outputHz);
                double rated = RatedVoltage;
                double fb = Scaled(SimulatedDrives.CodeBaseFrequency, 0.1);
                return Math.Round(Math.Min(rated, fb > 0 ? rated * f / fb : rated), 1);
            }
        }
    }
    public double RatedCurrent
    {
        get
        {
            double c = Scaled(SimulatedDrives.CodeRatedCurrent, 0.01);
            return c > 0 ? c : 2.0 + CapacityCode * 1.5;
        }
    }
    public double RatedVoltage { get { return Scaled(SimulatedDrives.CodeRatedVoltage, 1.0); } }
    public double DcLinkVoltage { get { return Math.Round(RatedVoltage * 1.41 + (IsRunning ? -3.0 : 0.0), 0); } }
    /// <summary>Load in percent of the rated current.</summary>
    public double Load { get { double r = RatedCurrent; return r > 0 ? Math.Round(OutputCurrent * 100.0 / r, 0) : 0; } }
    /// <summary>Torque in percent: the load part of the current, more while accelerating.</summary>
    public double Torque
    {
        get
        {
            double r = RatedCurrent;
            if (r <= 0 || OutputFrequency <= 0) return 0.0;
            return Math.Round(Math.Max(0.0, (OutputCurrent / r - 0.35) * 150.0), 0);
        }
    }
    /// <summary>Motor output in kW: voltage × current × √3 × power factor 0.8.</summary>
    public double MotorOutput
    {
        get { return Math.Round(OutputVoltage * OutputCurrent * 1.732 * 0.8 / 1000.0, 2); }
    }
    /// <summary>Heat sink temperature in °C: ambient 25 plus the load's heating (settles over minutes).</summary>
    public double HeatSinkTemperature
    {
        get { return Math.Round(25.0 + 30.0 * Load / 100.0, 0); }
    }
    /// <summary>Input terminal bits: bit0 FWD, bit1 REV (from the operation word).</summary>
    public ushort InputTerminals
    {
        get
        {
            lock (m_lock)
            {
                ushort op = Get(SimulatedDrives.CodeOperation);
                return (ushort)(op & 0x7FFF);
            }
        }
    }
    /// <summary>Output terminal bits: bit0 Y1 running, bit1 Y2 frequency arrival, bit4 alarm relay.</summary>
    public ushort OutputTerminals
    {
        get
        {
            lock (m_lock)
            {
                Update();
                int bits = 0;
                if (Math.Abs(m_outputHz) > 0.0) bits |= 0x01;
                if (IsRunning && Math.Abs(Math.Abs(m_outputHz) - Math.Abs(TargetHz())) < 0.005 && m_outputHz != 0.0) bits |= 0x02;
                if (AlarmCode != 0) bits |= 0x10;
                return (ushort)bits;
            }
        }
    }
    /// <summary>Run status word (see drives.ini [Codes] RunStatus).</summary>
    public ushort RunStatus
    {
        get
        {
            lock (m_lock)
            {
                Update();
                int bits = 0;
                double target = TargetHz();
                if (m_outputHz > 0 || (IsRunning && RunCommand > 0)) bits |= 0x01;
                if (m_outputHz < 0 || (IsRunning && RunCommand < 0)) bits |= 0x02;
                if (Math.Abs(m_outputHz) > 0) bits |= 0x04;
                if (Math.Abs(target) > Math.Abs(m_outputHz) + 0.005) bits |= 0x08;
                if (Math.Abs(target) < Math.Abs(m_outputHz) - 0.005) bits |= 0x10;
                if (AlarmCode != 0) bits |= 0x20;
                if (AlarmCode == 0) bits |= 0x300;
                return (ushort)bits;
            }
        }
    }
    /// <summary>Status 2: bit1 frequency at its limit (command above the maximum), bit11 tripped (alarm).</summary>
    public ushort Status2
    {
        get
        {
            lock (m_lock)
            {
                int bits = 0;
                if (IsRunning && Scaled(SimulatedDrives.CodeFrequencyCommand, 0.01) > MaxFrequency) bits |= 0x0002;
                if (AlarmCode != 0) bits |= 0x0800;
                return (ushort)bits;
            }
        }
    }
    /// <summary>Current alarm code (0 = none).</summary>
    public ushort AlarmCode { get; private set; }
    /// <summary>Alarm history, newest first.</summary>
    public ushort[] AlarmHistory { get { lock (m_lock) { return m_alarmHistory.ToArray(); } } }
    /// <summary>Raised when an alarm occurs (the trace side writes its trace-back bank then).</summary>
    public event EventHandler AlarmOccurred;
    #endregion

    #region run control
    /// <summary>+1 forward, -1 reverse, 0 stop, from the operation word.</summary>
    private int RunCommand
    {
        get
        {
            ushort op = Get(SimulatedDrives.CodeOperation);
            bool fwd = (op & 0x01) != 0, rev = (op & 0x02) != 0;
            if (fwd && !rev) return 1;
            if (rev && !fwd) return -1;
            return 0;
        }
    }

    private double TargetHz()
    {
        int run = (AlarmCode == 0) ? RunCommand : 0;
        double cmd = Math.Min(Scaled(SimulatedDrives.CodeFrequencyCommand, 0.01), MaxFrequency);
        return run * cmd;
    }

    /// <summary>Advances the output frequency to now (ramp with the acceleration/deceleration time,
    /// which is the time from 0 to the maximum frequency); an alarm stops the output at once.</summary>
    private void Update()
    {
        DateTime now = DateTime.UtcNow;
        double dt = (now - m_lastUpdate).TotalSeconds;
        m_lastUpdate = now;
        if (dt < 0) dt = 0;
        if (m_outputHz != 0.0) m_runHours += dt / 3600.0;
        if (AlarmCode != 0) { m_outputHz = 0.0; return; }
        double target = TargetHz();
        if (target == m_outputHz) return;
        bool accelerating = Math.Abs(target) > Math.Abs(m_outputHz) && Math.Sign(target) * Math.Sign(m_outputHz) >= 0;
        double time = Scaled(accelerating ? SimulatedDrives.CodeAccelTime : SimulatedDrives.CodeDecelTime, 0.1);
        if (accelerating && time < SimulatedDrives.MinAccelTime && SimulatedDrives.OverCurrentAlarm != 0)
        {
            // too short an acceleration time trips the drive (overcurrent during acceleration)
            m_pendingAlarm = SimulatedDrives.OverCurrentAlarm;
            return;
        }
        double rate = time > 0 ? MaxFrequency / time : double.PositiveInfinity;
        double step = rate * dt;
        if (Math.Abs(target - m_outputHz) <= step) m_outputHz = target;
        else m_outputHz += Math.Sign(target - m_outputHz) * step;
    }

    public void RaiseAlarm(ushort code)
    {
        EventHandler h;
        lock (m_lock)
        {
            if (code == 0) return;
            Update();
            AlarmCode = code;
            m_alarmHistory.Insert(0, code);
            while (m_alarmHistory.Count > 32) m_alarmHistory.RemoveAt(m_alarmHistory.Count - 1);
            m_outputHz = 0.0;
            h = AlarmOccurred;
        }
        if (h != null) h(this, EventArgs.Empty);
    }

    /// <summary>Alarm reset: clears the active alarm; the drive restarts only on a new run command.</summary>
    public void ResetAlarm()
    {
        lock (m_lock)
        {
            if (AlarmCode != 0)
            {
                AlarmCode = 0;
                // the run command must be given again after a reset
                Set(SimulatedDrives.CodeOperation, (ushort)(Get(SimulatedDrives.CodeOperation) & ~0x03));
            }
            m_lastUpdate = DateTime.UtcNow;
        }
    }

    public void ClearAlarmHistory()
    {
        lock (m_lock) { m_alarmHistory.Clear(); }
    }
    #endregion

    #region function codes
    private ushort Get(string code)
    {
        ushort v;
        return (code != null && m_codes.TryGetValue(code, out v)) ? v : (ushort)0;
    }

    /// <summary>A code's value in its units: the word times the code's step (from the model's
    /// definition; defaultStep when the definition gives none).</summary>
    private double Scaled(string code, double defaultStep)
    {
        double step;
        if (code == null || !m_steps.TryGetValue(code, out step) || step <= 0) step = defaultStep;
        return Get(code) * step;
    }

    private void Set(string code, ushort value)
    {
        if (code != null) m_codes[code] = value;
    }

    /// <summary>Loads the model's default values (code → value) and the read-only codes.</summary>
    public void LoadDefinition(IDictionary<string, ushort> defaults, IEnumerable<string> readOnly, IDictionary<string, double> steps,
        IDictionary<string, CodeRange> ranges = null)
    {
        lock (m_lock)
        {
            if (ranges != null) foreach (KeyValuePair<string, CodeRange> kv in ranges) m_ranges[kv.Key] = kv.Value;
            if (steps != null) foreach (KeyValuePair<string, double> kv in steps) m_steps[kv.Key] = kv.Value;
            foreach (KeyValuePair<string, ushort> kv in defaults)
            {
                if (!m_codes.ContainsKey(kv.Key)) m_codes[kv.Key] = kv.Value;
                m_defined.Add(kv.Key);
            }
            if (readOnly != null) foreach (string c in readOnly) m_readOnly.Add(c);
            HasDefinition = m_defined.Count > 0;
        }
    }

    /// <summary>
    /// Auto-tuning: the progress code counts the steps while the tuning time passes; at the end the
    /// measured motor constants (the result codes, their settings times the drives.ini factors)
    /// are stored, the progress code goes to 0 and the start code back to 0.
    /// </summary>
    private void UpdateTuning()
    {
        if (!m_tuningStart.HasValue) return;
        double total = Math.Max(0.1, SimulatedDrives.TuningSeconds);
        double elapsed = (DateTime.UtcNow - m_tuningStart.Value).TotalSeconds;
        int steps = Math.Max(1, SimulatedDrives.TuningSteps);
        if (elapsed < total)
        {
            Set(SimulatedDrives.TuningProgressCode, (ushort)(1 + Math.Min(steps - 1, (int)(elapsed / total * steps))));
            return;
        }
        foreach (KeyValuePair<string, double> r in SimulatedDrives.TuningResults)
        {
            ushort v = Get(r.Key);
            double measured = Math.Round(v * r.Value);
            Set(r.Key, (ushort)Math.Max(0, Math.Min(65535, measured)));
        }
        Set(SimulatedDrives.TuningProgressCode, 0);
        if (m_tuningCode != null) Set(m_tuningCode, 0);
        m_tuningStart = null;
    }

    /// <summary>Raises an alarm that Update found (outside the drive's lock).</summary>
    private void RaisePending()
    {
        ushort a = m_pendingAlarm;
        if (a != 0)
        {
            m_pendingAlarm = 0;
            RaiseAlarm(a);
        }
    }

    internal void SetHistory(IEnumerable<ushort> history)
    {
        lock (m_lock)
        {
            m_alarmHistory.Clear();
            foreach (ushort a in history) if (a != 0) m_alarmHistory.Add(a);
        }
    }

    /// <summary>Codes the drive holds besides its definition (drives.ini [Codes] ExtraCodes); one
    /// that the definition holds too keeps the model's default from it.</summary>
    internal void AddExtraCodes(IEnumerable<string> codes)
    {
        lock (m_lock)
        {
            foreach (string c in codes)
            {
                m_defined.Add(c);
            }
        }
    }

    internal void SetPassword(string password, IEnumerable<string> lockedCodes)
    {
        m_password = password ?? "";
        m_unlocked = m_password.Length == 0;
        m_locked.Clear();
        if (lockedCodes != null) foreach (string c in lockedCodes) if (c.Trim().Length > 0) m_locked.Add(c.Trim());
    }

    /// <summary>Unlocks the password-locked codes (as entering the password on the keypad does).</summary>
    public bool Unlock(string password)
    {
        lock (m_lock)
        {
            if (m_password.Length == 0 || password == m_password) { m_unlocked = true; return true; }
            return false;
        }
    }

    public bool IsPasswordLocked(string code)
    {
        return !m_unlocked && code != null && m_locked.Contains(code);
    }

    /// <summary>Loads the model's defaults when they can be found (the model data is extracted at
    /// start; tried again at each access until found, so no read after the extraction misses them).</summary>
    private void EnsureDefinition()
    {
        if (HasDefinition) return;
        ModelData.LoadDefinition(this);
    }

    /// <summary>True for a code the drive knows (a monitor word, a run code, a defined or written code).</summary>
    public bool IsDefined(string code)
    {
        EnsureDefinition();
        if (string.IsNullOrEmpty(code)) return false;
        if (SimulatedDrives.IsMonitorCode(code) || SimulatedDrives.IsRunCode(code)) return true;
        lock (m_lock)
        {
            if (!HasDefinition) return true;    // without the model's table every code is held as written
            return m_defined.Contains(code) || m_codes.ContainsKey(code);
        }
    }

    /// <summary>
    /// What a keypad copies from the drive: every code the drive holds with its value now, except
    /// the codes it refuses (password lock).
    /// </summary>
    internal Dictionary<string, ushort> CopyCodes()
    {
        EnsureDefinition();
        string[] codes;
        lock (m_lock)
        {
            codes = new string[m_defined.Count];
            m_defined.CopyTo(codes);
        }
        var copy = new Dictionary<string, ushort>(StringComparer.Ordinal);
        foreach (string code in codes)
        {
            ushort v;
            if (Read(code, out v) == DriveAccessResult.Ok)
            {
                copy[code] = v;
            }
        }
        return copy;
    }

    /// <summary>The drive's calendar clock: the time last sent to it, running on since.</summary>
    public DateTime Clock { get { lock (m_lock) return m_clockSet + (DateTime.UtcNow - m_clockSetAt); } }

    /// <summary>Sets the calendar clock (the PC's date and time the loader sends).</summary>
    public DriveAccessResult SetClock(DateTime time)
    {
        if (!Online) return DriveAccessResult.NoResponse;
        if (Busy) return DriveAccessResult.Busy;
        lock (m_lock)
        {
            m_clockSet = time;
            m_clockSetAt = DateTime.UtcNow;
        }
        return DriveAccessResult.Ok;
    }

    /// <summary>Reads a code. Returns the result the drive reports; value is valid only for Ok.</summary>
    public DriveAccessResult Read(string code, out ushort value)
    {
        value = 0;
        if (!Online) return DriveAccessResult.NoResponse;
        if (Busy) return DriveAccessResult.Busy;
        if (!IsDefined(code)) return DriveAccessResult.AddressError;
        if (IsPasswordLocked(code)) return DriveAccessResult.PasswordReadWrite;
        try
        {
            lock (m_lock)
            {
                UpdateTuning();
                ushort mon;
                if (TryMonitor(code, out mon)) { value = mon; return DriveAccessResult.Ok; }
                value = Get(code);
                return DriveAccessResult.Ok;
            }
        }
        finally
        {
            RaisePending();
        }
    }

    /// <summary>Writes a code: read-only codes and locked codes are refused; the run codes act.</summary>
    public DriveAccessResult Write(string code, ushort value)
    {
        if (!Online) return DriveAccessResult.NoResponse;
        if (Busy) return DriveAccessResult.Busy;
        if (string.IsNullOrEmpty(code)) return DriveAccessResult.AddressError;
        if (code.Equals(SimulatedDrives.CodePassword, StringComparison.Ordinal))
        {
            return Unlock(value.ToString(CultureInfo.InvariantCulture)) ? DriveAccessResult.Ok : DriveAccessResult.PasswordFunction;
        }
        if (!IsDefined(code)) return DriveAccessResult.AddressError;
        if (IsPasswordLocked(code)) return DriveAccessResult.PasswordFunction;
        lock (m_lock)
        {
            SimulatedDrives.MonitorKind kind;
            if (IsIdentityCode(code) && !m_readOnly.Contains(code) && SimulatedDrives.TryGetMonitorKind(code, out kind))
            {
                // the model/capacity words are settings where the model's definition leaves them writable
                if (kind == SimulatedDrives.MonitorKind.Capacity)
                {
                    CapacityCode = value;
                }
                else
                {
                    KisyuCode = (byte)(value >> 12);
                    GenerationCode = (byte)((value >> 8) & 0xF);
                    SetModelWord((value >> 4) & 0xF, value & 0xF);
                }
                return DriveAccessResult.Ok;
            }
            if (SimulatedDrives.IsMonitorCode(code) || m_readOnly.Contains(code)) return DriveAccessResult.WriteProtected;
            CodeRange range;
            if (m_ranges.TryGetValue(code, out range))
            {
                double v = WrapFuncCodeCollection.RawToValue(value, range.Format, range.Step);
                double tol = range.Step > 0 && range.Step < 1 ? range.Step / 2 : 0.0;
                if (v < range.Min - tol || v > range.Max + tol) return DriveAccessResult.RangeError;
            }
            Update();
            if (code.Equals(SimulatedDrives.CodeAlarmReset, StringComparison.Ordinal))
            {
                if (value != 0) ResetAlarm();
                return DriveAccessResult.Ok;
            }
            if (code.Equals(SimulatedDrives.CodeHistoryClear, StringComparison.Ordinal))
            {
                if (value == SimulatedDrives.HistoryClearValue) ClearAlarmHistory();
                Set(code, 0);
                return DriveAccessResult.Ok;
            }
            if (SimulatedDrives.IsTuningStartCode(code))
            {
                if (m_tuningStart.HasValue)
                {
                    m_tuningStart = null;               // a write while tuning stops it
                }
                else if (Get(SimulatedDrives.TuningControlCode) == SimulatedDrives.TuningControlValue)
                {
                    if (IsRunning || AlarmCode != 0) return DriveAccessResult.CommandError;
                    m_tuningStart = DateTime.UtcNow;
                    m_tuningCode = code;
                    Set(SimulatedDrives.TuningProgressCode, 1);
                }
            }
            if (code.Equals(SimulatedDrives.TuningControlCode, StringComparison.Ordinal)
                && value != SimulatedDrives.TuningControlValue)
            {
                m_tuningStart = null;                   // the link released the drive
            }
            if (code.Equals(SimulatedDrives.CodeOperation, StringComparison.Ordinal))
            {
                if ((value & 0x8000) != 0) ResetAlarm();
                value = (ushort)(value & 0x7FFF);
                if (RunCommand == 0 && (value & 0x03) != 0) m_runStart = DateTime.UtcNow;
            }
            Set(code, value);
            m_defined.Add(code);
            Update();
        }
        RaisePending();
        return DriveAccessResult.Ok;
    }

    /// <summary>
    /// The customizable logic's monitor words WA(5n-5)..WA(5n-1) of step n, computed from the logic
    /// held in U(5n-4) (function: 1 AND, 2 OR, 3 NOT, 10 on delay) and U(5n-3)/U(5n-2) (input
    /// signals: 0..15 input terminal bits, 2001.. output of a step, 3001.. its inverse) while the run
    /// code U00 is 1: WA(5n-5) bit0 input 1, bit1 input 2, bit8 output; the others 0. All 0 when stopped.
    /// </summary>
    private ushort LogicMonitorWord(int wa)
    {
        if (Get("U00") != 1 || wa % 5 != 0) return 0;
        int step = wa / 5 + 1;
        bool in1 = LogicSignal(Get(StepCode(step, 1)), 0);
        bool in2 = LogicSignal(Get(StepCode(step, 2)), 0);
        bool output = LogicOutput(step, 0);
        return (ushort)((in1 ? 1 : 0) | (in2 ? 2 : 0) | (output ? 0x100 : 0));
    }

    private static string StepCode(int step, int k)
    {
        return "U" + (5 * step - 4 + k).ToString("00", CultureInfo.InvariantCulture);
    }

    private bool LogicOutput(int step, int depth)
    {
        if (step < 1 || depth > 20) return false;
        bool a = LogicSignal(Get(StepCode(step, 1)), depth + 1);
        bool b = LogicSignal(Get(StepCode(step, 2)), depth + 1);
        switch (Get(StepCode(step, 0)))
        {
            case 1: return a && b;
            case 2: return a || b;
            case 3: return !a;
            case 10: return a;
            default: return false;
        }
    }

    private bool LogicSignal(ushort signal, int depth)
    {
        if (signal < 16) return (InputTerminals & (1 << signal)) != 0;
        if (signal > 2000 && signal < 3000) return LogicOutput(signal - 2000, depth);
        if (signal > 3000 && signal < 4000) return !LogicOutput(signal - 3000, depth);
        return false;
    }

    private static bool IsIdentityCode(string code)
    {
        SimulatedDrives.MonitorKind kind;
        return SimulatedDrives.TryGetMonitorKind(code, out kind)
            && (kind == SimulatedDrives.MonitorKind.Model || kind == SimulatedDrives.MonitorKind.Capacity);
    }

    private bool TryMonitor(string code, out ushort value)
    {
        value = 0;
        int wa;
        if (code != null && code.Length == 4 && code.StartsWith("WA", StringComparison.Ordinal)
            && int.TryParse(code.Substring(2), NumberStyles.None, CultureInfo.InvariantCulture, out wa))
        {
            value = LogicMonitorWord(wa);
            return true;
        }
        SimulatedDrives.MonitorKind kind;
        if (!SimulatedDrives.TryGetMonitorKind(code, out kind)) return false;
        switch (kind)
        {
            case SimulatedDrives.MonitorKind.OutputFrequency: value = Word(OutputFrequency * 100.0); break;
            case SimulatedDrives.MonitorKind.OutputCurrent: value = Word(OutputCurrent * 100.0); break;
            case SimulatedDrives.MonitorKind.OutputVoltage: value = Word(OutputVoltage * 10.0); break;
            case SimulatedDrives.MonitorKind.CommandInUse: value = Word(Math.Abs(TargetHz()) * 100.0); break;
            case SimulatedDrives.MonitorKind.RunStatus: value = RunStatus; break;
            case SimulatedDrives.MonitorKind.InputTerminals: value = InputTerminals; break;
            case SimulatedDrives.MonitorKind.OutputTerminals: value = OutputTerminals; break;
            case SimulatedDrives.MonitorKind.Status2: value = Status2; break;
            case SimulatedDrives.MonitorKind.LatestAlarm: value = m_alarmHistory.Count > 0 ? m_alarmHistory[0] : (ushort)0; break;
            case SimulatedDrives.MonitorKind.AlarmHistory1:
            case SimulatedDrives.MonitorKind.AlarmHistory2:
            case SimulatedDrives.MonitorKind.AlarmHistory3:
                {
                    int n = 1 + (kind - SimulatedDrives.MonitorKind.AlarmHistory1);
                    value = m_alarmHistory.Count > n ? m_alarmHistory[n] : (ushort)0;
                    break;
                }
            case SimulatedDrives.MonitorKind.RunHours: Update(); value = Word(m_runHours); break;
            case SimulatedDrives.MonitorKind.DcLinkVoltage: value = Word(DcLinkVoltage); break;
            case SimulatedDrives.MonitorKind.Load: value = Word(Load); break;
            case SimulatedDrives.MonitorKind.Model: value = ModelWord; break;
            case SimulatedDrives.MonitorKind.Capacity: value = CapacityCode; break;
            case SimulatedDrives.MonitorKind.Rom: value = RomVersion; break;
            case SimulatedDrives.MonitorKind.Torque: value = Word(Torque); break;
            case SimulatedDrives.MonitorKind.InputPower: value = Word(MotorOutput / 0.95 * 100.0); break;
            case SimulatedDrives.MonitorKind.HeatSinkTemperature: value = Word(HeatSinkTemperature); break;
            case SimulatedDrives.MonitorKind.MotorTemperature: value = Word(HeatSinkTemperature - 5.0); break;
            case SimulatedDrives.MonitorKind.LoadFactor: value = Word(Load); break;
            case SimulatedDrives.MonitorKind.MotorOutput: value = Word(MotorOutput * 100.0); break;
            default: return false;
        }
        return true;
    }

    /// <summary>Format 17 model word: kisyu | generation | region | voltage nibbles.</summary>
    public ushort ModelWord
    {
        get
        {
            ushort v;
            int region = m_codes.TryGetValue("~region", out v) ? v : 0;
            int volt = m_codes.TryGetValue("~volt", out v) ? v : 0;
            return (ushort)(((KisyuCode & 0xF) << 12) | ((GenerationCode & 0xF) << 8) | ((region & 0xF) << 4) | (volt & 0xF));
        }
    }

    internal void SetModelWord(int region, int voltage)
    {
        lock (m_lock)
        {
            m_codes["~region"] = (ushort)region;
            m_codes["~volt"] = (ushort)voltage;
        }
    }

    private static ushort Word(double v)
    {
        if (v <= 0) return 0;
        if (v >= 65535) return 65535;
        return (ushort)Math.Round(v);
    }
    #endregion
}

/// <summary>
/// The set of simulated drives and the link to them (stand-in for FLoader.dll).
/// </summary>
public static class SimulatedDrives
{
    public const int CONNECT_MAX = 32;
    public const int STATE_UNKNOWN = 0;
    public const int STATE_NOT_CONNECTED = 1;
    public const int STATE_CONNECTED = 2;

    /// <summary>One connection-table slot (what the connection dialog edits).</summary>
    public class Slot
    {
        public int No;
        public bool Check;
        public int ID;          // station number
        public int State;
        public string Name = "";
        public byte KisyuCode;  // model index (XLoader.ini [KISYUINF] index)
        public byte GenerationCode;
    }

    internal enum MonitorKind
    {
        OutputFrequency, OutputCurrent, OutputVoltage, CommandInUse, RunStatus, InputTerminals,
        OutputTerminals, Status2, LatestAlarm, AlarmHistory1, AlarmHistory2, AlarmHistory3, RunHours,
        DcLinkVoltage, Load, Model, Capacity, Rom, Torque, InputPower, HeatSinkTemperature,
        MotorTemperature, LoadFactor, MotorOutput
    }

    private static readonly object s_lock = new object();
    private static bool s_loaded;
    private static readonly List<SimulatedDrive> s_drives = new List<SimulatedDrive>();
    private static readonly Slot[] s_table = new Slot[CONNECT_MAX];
    private static int s_tableCount;
    private static int s_target;            // slot index of the current target
    private static readonly Dictionary<string, MonitorKind> s_monitor = new Dictionary<string, MonitorKind>(StringComparer.Ordinal);

    // link state
    private static int s_linkType;
    private static bool s_check = true;
    private static int s_checkInterval = 1000;
    private static readonly Dictionary<int, Dictionary<string, string>> s_linkSettings = new Dictionary<int, Dictionary<string, string>>();

    public static string CodeFrequencyCommand = "S05";
    public static string CodeOperation = "S06";
    public static string CodeAlarmReset = "S07";
    public static string CodeHistoryClear = "H97";
    public static ushort HistoryClearValue = 1;
    public static string CodeMaxFrequency = "F03";
    public static string CodeAccelTime = "F07";
    public static string CodeDecelTime = "F08";
    public static string CodeRatedCurrent = "P03";
    public static string CodeRatedVoltage = "F05";
    public static string CodeBaseFrequency = "F04";
    public static string CodePoles = "P01";
    public static string CodePassword = "PWD";
    public static string[] TuningStartCodes = { "P04", "A18" };
    public static string TuningProgressCode = "k80";
    public static string TuningControlCode = "y99";
    public static ushort TuningControlValue = 2;
    public static double TuningSeconds = 6.0;
    public static int TuningSteps = 3;
    public static readonly Dictionary<string, double> TuningResults = new Dictionary<string, double>(StringComparer.Ordinal);

    public static bool IsTuningStartCode(string code)
    {
        foreach (string c in TuningStartCodes) if (c.Equals(code, StringComparison.Ordinal)) return true;
        return false;
    }

    /// <summary>Acceleration times shorter than this [s] trip the drive with OverCurrentAlarm (0: never).</summary>
    public static double MinAccelTime = 0.5;
    public static ushort OverCurrentAlarm = 1;

    #region files
    /// <summary>drives.ini beside the exe.</summary>
    public static string DrivesIniPath
    {
        get { return Path.Combine(Application.StartupPath, "drives.ini"); }
    }

    /// <summary>The file the link settings and the connection table are kept in.</summary>
    public static string LinkSettingsPath
    {
        get
        {
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ALRIRIO");
            return Path.Combine(dir, "FLoaderLink.ini");
        }
    }

    private static Dictionary<string, Dictionary<string, string>> ReadIni(string path)
    {
        var result = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
        if (!File.Exists(path)) return result;
        Dictionary<string, string> sec = null;
        foreach (string raw in File.ReadAllLines(path, Encoding.UTF8))
        {
            string line = raw.Trim();
            if (line.Length == 0 || line.StartsWith(";")) continue;
            if (line.StartsWith("[") && line.EndsWith("]"))
            {
                string name = line.Substring(1, line.Length - 2).Trim();
                if (!result.TryGetValue(name, out sec))
                {
                    sec = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    result[name] = sec;
                }
                continue;
            }
            int eq = line.IndexOf('=');
            if (eq <= 0 || sec == null) continue;
            string key = line.Substring(0, eq).Trim();
            if (!sec.ContainsKey(key)) sec[key] = line.Substring(eq + 1).Trim();
        }
        return result;
    }

    private static string Value(Dictionary<string, Dictionary<string, string>> ini, string section, string key, string def)
    {
        Dictionary<string, string> sec;
        string v;
        if (ini.TryGetValue(section, out sec) && sec.TryGetValue(key, out v)) return v;
        return def;
    }

    private static int IntValue(Dictionary<string, Dictionary<string, string>> ini, string section, string key, int def)
    {
        int v;
        return int.TryParse(Value(ini, section, key, ""), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : def;
    }
    #endregion

    #region load
    /// <summary>Loads drives.ini and the kept link settings once.</summary>
    public static void EnsureLoaded()
    {
        lock (s_lock)
        {
            if (s_loaded) return;
            s_loaded = true;
            var ini = ReadIni(DrivesIniPath);

            CodeFrequencyCommand = Value(ini, "Codes", "FrequencyCommand", CodeFrequencyCommand);
            CodeOperation = Value(ini, "Codes", "Operation", CodeOperation);
            CodeAlarmReset = Value(ini, "Codes", "AlarmReset", CodeAlarmReset);
            CodeHistoryClear = Value(ini, "Codes", "HistoryClear", CodeHistoryClear);
            HistoryClearValue = (ushort)IntValue(ini, "Codes", "HistoryClearValue", HistoryClearValue);
            CodeMaxFrequency = Value(ini, "Codes", "MaxFrequency", CodeMaxFrequency);
            CodeAccelTime = Value(ini, "Codes", "AccelTime", CodeAccelTime);
            CodeDecelTime = Value(ini, "Codes", "DecelTime", CodeDecelTime);
            CodeRatedCurrent = Value(ini, "Codes", "RatedCurrent", CodeRatedCurrent);
            CodeRatedVoltage = Value(ini, "Codes", "RatedVoltage", CodeRatedVoltage);
            CodeBaseFrequency = Value(ini, "Codes", "BaseFrequency", CodeBaseFrequency);
            CodePoles = Value(ini, "Codes", "Poles", CodePoles);
            CodePassword = Value(ini, "Codes", "PasswordCode", CodePassword);
            double mat;
            if (double.TryParse(Value(ini, "Alarms", "MinAccelTime", ""), NumberStyles.Float, CultureInfo.InvariantCulture, out mat)) MinAccelTime = mat;
            OverCurrentAlarm = (ushort)IntValue(ini, "Alarms", "OverCurrentAlarm", OverCurrentAlarm);
            TuningStartCodes = Value(ini, "Tuning", "StartCodes", string.Join(",", TuningStartCodes)).Split(',');
            for (int i = 0; i < TuningStartCodes.Length; i++) TuningStartCodes[i] = TuningStartCodes[i].Trim();
            TuningProgressCode = Value(ini, "Tuning", "ProgressCode", TuningProgressCode);
            TuningControlCode = Value(ini, "Tuning", "ControlCode", TuningControlCode);
            TuningControlValue = (ushort)IntValue(ini, "Tuning", "ControlValue", TuningControlValue);
            double ts;
            if (double.TryParse(Value(ini, "Tuning", "Seconds", ""), NumberStyles.Float, CultureInfo.InvariantCulture, out ts)) TuningSeconds = ts;
            TuningSteps = IntValue(ini, "Tuning", "Steps", TuningSteps);
            foreach (string part in Value(ini, "Tuning", "Results", "").Split(','))
            {
                string[] kv = part.Split(':');
                double f;
                if (kv.Length == 2 && kv[0].Trim().Length > 0 && double.TryParse(kv[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out f))
                {
                    TuningResults[kv[0].Trim()] = f;
                }
            }
            AddMonitor(ini, "OutputFrequency", "M01", MonitorKind.OutputFrequency);
            AddMonitor(ini, "OutputCurrent", "M02", MonitorKind.OutputCurrent);
            AddMonitor(ini, "OutputVoltage", "M03", MonitorKind.OutputVoltage);
            AddMonitor(ini, "CommandInUse", "M05", MonitorKind.CommandInUse);
            AddMonitor(ini, "RunStatus", "M06", MonitorKind.RunStatus);
            AddMonitor(ini, "InputTerminals", "M07", MonitorKind.InputTerminals);
            AddMonitor(ini, "OutputTerminals", "M08", MonitorKind.OutputTerminals);
            AddMonitor(ini, "Status2", "M14", MonitorKind.Status2);
            AddMonitor(ini, "LatestAlarm", "M16", MonitorKind.LatestAlarm);
            string[] hist = Value(ini, "Codes", "AlarmHistory", "M17,M18,M19").Split(',');
            for (int i = 0; i < hist.Length && i < 3; i++)
            {
                if (hist[i].Trim().Length > 0) s_monitor[hist[i].Trim()] = MonitorKind.AlarmHistory1 + i;
            }
            AddMonitor(ini, "RunHours", "M20", MonitorKind.RunHours);
            AddMonitor(ini, "DcLinkVoltage", "M21", MonitorKind.DcLinkVoltage);
            AddMonitor(ini, "Load", "M22", MonitorKind.Load);
            AddMonitor(ini, "Model", "u96", MonitorKind.Model);
            AddMonitor(ini, "Capacity", "u98", MonitorKind.Capacity);
            AddMonitor(ini, "Rom", "M25", MonitorKind.Rom);
            AddMonitor(ini, "Torque", "M04", MonitorKind.Torque);
            AddMonitor(ini, "InputPower", "M12", MonitorKind.InputPower);
            AddMonitor(ini, "HeatSinkTemperature", "M61", MonitorKind.HeatSinkTemperature);
            AddMonitor(ini, "MotorTemperature", "M62", MonitorKind.MotorTemperature);
            AddMonitor(ini, "LoadFactor", "M63", MonitorKind.LoadFactor);
            AddMonitor(ini, "MotorOutput", "M64", MonitorKind.MotorOutput);

            int count = IntValue(ini, "Drives", "Count", 1);
            for (int i = 0; i < count && i < CONNECT_MAX; i++)
            {
                string p = "Drive" + i.ToString(CultureInfo.InvariantCulture) + "_";
                var d = new SimulatedDrive();
                d.Slot = i;
                d.Station = IntValue(ini, "Drives", p + "Station", i + 1);
                d.ModelIndex = IntValue(ini, "Drives", p + "Model", 0);
                d.Name = Value(ini, "Drives", p + "Name", "Drive " + (i + 1).ToString(CultureInfo.InvariantCulture));
                d.CapacityCode = (ushort)IntValue(ini, "Drives", p + "Capacity", 0);
                d.Serial = Value(ini, "Drives", p + "Serial", "");
                d.RomVersion = (ushort)IntValue(ini, "Drives", p + "Rom", 0);
                d.Online = IntValue(ini, "Drives", p + "Online", 1) != 0;
                d.SetPassword(Value(ini, "Password", p + "Password", ""), Value(ini, "Password", p + "LockedCodes", "").Split(','));
                var initHistory = new List<ushort>();
                foreach (string a in Value(ini, "Alarms", p + "History", "").Split(','))
                {
                    ushort code;
                    if (ushort.TryParse(a.Trim(), out code)) initHistory.Add(code);
                }
                d.SetHistory(initHistory);
                d.AddExtraCodes(ExtraCodes(Value(ini, "Codes", "ExtraCodes", "")));
                ModelData.ApplyModel(d);
                s_drives.Add(d);
            }

            s_keypadSlots = new int[Math.Max(0, IntValue(ini, "Keypad", "Slots", 0))];
            s_keypadCopies = new Dictionary<string, ushort>[s_keypadSlots.Length];
            for (int n = 1; n <= s_keypadSlots.Length; n++)
            {
                s_keypadSlots[n - 1] = IntValue(ini, "Keypad", "Slot" + n.ToString(CultureInfo.InvariantCulture) + "_Drive", -1);
            }

            // connection table: the kept one, else one checked slot per simulated drive
            for (int i = 0; i < CONNECT_MAX; i++) s_table[i] = new Slot { No = i + 1 };
            var kept = ReadIni(LinkSettingsPath);
            s_linkType = IntValue(kept, "Link", "Type", 0);
            s_check = IntValue(kept, "Link", "Check", 1) != 0;
            s_checkInterval = IntValue(kept, "Link", "Interval", 1000);
            foreach (var sec in kept)
            {
                if (sec.Key.StartsWith("Setting", StringComparison.OrdinalIgnoreCase))
                {
                    int type;
                    if (int.TryParse(sec.Key.Substring(7), out type)) s_linkSettings[type] = new Dictionary<string, string>(sec.Value, StringComparer.OrdinalIgnoreCase);
                }
            }
            int keptCount = IntValue(kept, "Table", "Count", -1);
            if (keptCount >= 0)
            {
                s_tableCount = Math.Min(keptCount, CONNECT_MAX);
                for (int i = 0; i < s_tableCount; i++)
                {
                    string p = "Slot" + i.ToString(CultureInfo.InvariantCulture) + "_";
                    s_table[i].No = IntValue(kept, "Table", p + "No", i + 1);
                    s_table[i].Check = IntValue(kept, "Table", p + "Check", 0) != 0;
                    s_table[i].ID = IntValue(kept, "Table", p + "ID", 0);
                    s_table[i].Name = Value(kept, "Table", p + "Name", "");
                }
            }
            else
            {
                s_tableCount = s_drives.Count;
                for (int i = 0; i < s_drives.Count; i++)
                {
                    s_table[i].Check = true;
                    s_table[i].ID = s_drives[i].Station;
                    s_table[i].Name = s_drives[i].Name;
                }
            }
            RefreshStatesLocked();
            s_target = FirstCheckedSlotLocked();
            PublishTargetLocked();
        }
    }

    /// <summary>"T01-T20,T51-T70,X5" → the codes named (ranges count up in one group).</summary>
    private static List<string> ExtraCodes(string list)
    {
        var r = new List<string>();
        foreach (string part in list.Split(','))
        {
            string p = part.Trim();
            if (p.Length == 0) continue;
            int dash = p.IndexOf('-');
            if (dash < 0) { r.Add(p); continue; }
            string first = p.Substring(0, dash).Trim(), last = p.Substring(dash + 1).Trim();
            string g1, g2;
            int n1, n2;
            if (PrdParaFuncCode.Split(first, out g1, out n1) && PrdParaFuncCode.Split(last, out g2, out n2) && g1 == g2)
            {
                for (int n = n1; n <= n2; n++) r.Add(PrdParaFuncCode.Offset(first, n - n1));
            }
        }
        return r;
    }

    private static void AddMonitor(Dictionary<string, Dictionary<string, string>> ini, string key, string def, MonitorKind kind)
    {
        string code = Value(ini, "Codes", key, def);
        if (!string.IsNullOrEmpty(code)) s_monitor[code] = kind;
    }

    /// <summary>The code that answers a monitor kind (drives.ini [Codes]).</summary>
    internal static string MonitorCodeOf(MonitorKind kind)
    {
        foreach (KeyValuePair<string, MonitorKind> kv in s_monitor)
        {
            if (kv.Value == kind) return kv.Key;
        }
        return null;
    }

    internal static bool TryGetMonitorKind(string code, out MonitorKind kind)
    {
        return s_monitor.TryGetValue(code ?? "", out kind);
    }

    public static bool IsMonitorCode(string code)
    {
        EnsureLoaded();
        return code != null && s_monitor.ContainsKey(code);
    }

    public static bool IsRunCode(string code)
    {
        return code != null && (code.Equals(CodeFrequencyCommand, StringComparison.Ordinal)
            || code.Equals(CodeOperation, StringComparison.Ordinal)
            || code.Equals(CodeAlarmReset, StringComparison.Ordinal)
            || code.Equals(CodeHistoryClear, StringComparison.Ordinal));
    }

    private static void SaveLocked()
    {
        try
        {
            var sb = new StringBuilder();
            sb.AppendLine("; link settings and connection table of the drive link stand-in");
            sb.AppendLine("[Link]");
            sb.AppendLine("Type=" + s_linkType.ToString(CultureInfo.InvariantCulture));
            sb.AppendLine("Check=" + (s_check ? "1" : "0"));
            sb.AppendLine("Interval=" + s_checkInterval.ToString(CultureInfo.InvariantCulture));
            sb.AppendLine("[Table]");
            sb.AppendLine("Count=" + s_tableCount.ToString(CultureInfo.InvariantCulture));
            for (int i = 0; i < s_tableCount; i++)
            {
                string p = "Slot" + i.ToString(CultureInfo.InvariantCulture) + "_";
                sb.AppendLine(p + "No=" + s_table[i].No.ToString(CultureInfo.InvariantCulture));
                sb.AppendLine(p + "Check=" + (s_table[i].Check ? "1" : "0"));
                sb.AppendLine(p + "ID=" + s_table[i].ID.ToString(CultureInfo.InvariantCulture));
                sb.AppendLine(p + "Name=" + (s_table[i].Name ?? "").Replace("\r", "").Replace("\n", ""));
            }
            foreach (var kv in s_linkSettings)
            {
                sb.AppendLine("[Setting" + kv.Key.ToString(CultureInfo.InvariantCulture) + "]");
                foreach (var f in kv.Value) sb.AppendLine(f.Key + "=" + (f.Value ?? "").Replace("\r", "").Replace("\n", ""));
            }
            string path = LinkSettingsPath;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, sb.ToString(), Encoding.UTF8);
        }
        catch
        {
            // a settings file that cannot be written leaves the settings in memory only
        }
    }
    #endregion

    #region link
    public static int LinkType
    {
        get { EnsureLoaded(); lock (s_lock) return s_linkType; }
        set { EnsureLoaded(); lock (s_lock) { s_linkType = value; SaveLocked(); } }
    }

    /// <summary>The kept parameters of a link type (field name → text), null when none were set.</summary>
    public static Dictionary<string, string> GetLinkSettings(int type)
    {
        EnsureLoaded();
        lock (s_lock)
        {
            Dictionary<string, string> s;
            return s_linkSettings.TryGetValue(type, out s) ? new Dictionary<string, string>(s, StringComparer.OrdinalIgnoreCase) : null;
        }
    }

    public static void SetLinkSettings(int type, Dictionary<string, string> settings)
    {
        EnsureLoaded();
        lock (s_lock)
        {
            s_linkSettings[type] = new Dictionary<string, string>(settings, StringComparer.OrdinalIgnoreCase);
            SaveLocked();
        }
    }

    public static bool ConnectionCheck
    {
        get { EnsureLoaded(); lock (s_lock) return s_check; }
        set { EnsureLoaded(); lock (s_lock) { s_check = value; SaveLocked(); } }
    }

    public static int ConnectionCheckInterval
    {
        get { EnsureLoaded(); lock (s_lock) return s_checkInterval; }
    }
    #endregion

    #region keypad
    private static int[] s_keypadSlots = new int[0];        // per copy slot: index of the drive copied, -1 none
    private static Dictionary<string, ushort>[] s_keypadCopies = new Dictionary<string, ushort>[0];

    /// <summary>Number of copy slots of the keypad on the USB link (drives.ini [Keypad]).</summary>
    public static int KeypadSlotCount
    {
        get { EnsureLoaded(); return s_keypadSlots.Length; }
    }

    /// <summary>The drive whose codes a copy slot (1-based) holds; null for an empty slot.</summary>
    private static SimulatedDrive KeypadSlotDrive(int slot)
    {
        EnsureLoaded();
        if (slot < 1 || slot > s_keypadSlots.Length)
        {
            return null;
        }
        int drive = s_keypadSlots[slot - 1];
        return drive >= 0 && drive < s_drives.Count ? s_drives[drive] : null;
    }

    /// <summary>Model index of the data in a copy slot (1-based); -1 for an empty slot.</summary>
    public static int KeypadSlotModel(int slot)
    {
        SimulatedDrive d = KeypadSlotDrive(slot);
        return d == null ? -1 : d.ModelIndex;
    }

    /// <summary>
    /// Reads a code from a copy slot (1-based): false for an empty slot or a code the copy does not
    /// hold. A slot copies its drive's codes when it is first read.
    /// </summary>
    public static bool ReadKeypadSlot(int slot, string code, out ushort value)
    {
        value = 0;
        SimulatedDrive d = KeypadSlotDrive(slot);
        if (d == null || code == null)
        {
            return false;
        }
        if (s_keypadCopies[slot - 1] == null)
        {
            s_keypadCopies[slot - 1] = d.CopyCodes();
        }
        return s_keypadCopies[slot - 1].TryGetValue(code, out value);
    }
    #endregion

    #region connection table
    public static IList<SimulatedDrive> Drives
    {
        get { EnsureLoaded(); lock (s_lock) return s_drives.ToArray(); }
    }

    public static SimulatedDrive FindByStation(int station)
    {
        EnsureLoaded();
        lock (s_lock)
        {
            foreach (SimulatedDrive d in s_drives) if (d.Station == station) return d;
            return null;
        }
    }

    /// <summary>Copies of the table slots (Count entries).</summary>
    public static Slot[] GetTable()
    {
        EnsureLoaded();
        lock (s_lock)
        {
            RefreshStatesLocked();
            var r = new Slot[s_tableCount];
            for (int i = 0; i < s_tableCount; i++) r[i] = Copy(s_table[i]);
            return r;
        }
    }

    /// <summary>Sets the table (the connection dialog's result); kept in the settings file.</summary>
    public static void SetTable(IList<Slot> slots)
    {
        EnsureLoaded();
        lock (s_lock)
        {
            s_tableCount = Math.Min(slots.Count, CONNECT_MAX);
            for (int i = 0; i < CONNECT_MAX; i++)
            {
                s_table[i] = i < s_tableCount && slots[i] != null ? Copy(slots[i]) : new Slot { No = i + 1 };
            }
            RefreshStatesLocked();
            if (s_target >= s_tableCount || !s_table[s_target].Check) s_target = FirstCheckedSlotLocked();
            PublishTargetLocked();
            SaveLocked();
        }
    }

    /// <summary>Native connection-table layout (ConnectInfo): 32 entries of this many bytes.</summary>
    public const int NATIVE_ENTRY_SIZE = 79;
    public const int NATIVE_TABLE_SIZE = 2544;

    /// <summary>
    /// Writes the connection table in the native layout the trace side reads (ConnectInfo):
    /// per 79-byte entry: +0 No (int32), +16 check (int32, 1 = checked), +20 ID = station (int32),
    /// +24 state (int32), +28 model index (byte), +29 generation (byte), +30 name (cp932, NUL-ended,
    /// 49 bytes). Unused entries are zero.
    /// </summary>
    public static unsafe void WriteNativeTable(byte* dst, int size)
    {
        if (dst == null) return;
        for (int i = 0; i < size; i++) dst[i] = 0;
        Slot[] slots = GetTable();
        Encoding enc = Encoding.GetEncoding(932);
        for (int i = 0; i < slots.Length && (i + 1) * NATIVE_ENTRY_SIZE <= size; i++)
        {
            byte* e = dst + i * NATIVE_ENTRY_SIZE;
            *(int*)e = slots[i].No;
            *(int*)(e + 16) = slots[i].Check ? 1 : 0;
            *(int*)(e + 20) = slots[i].ID;
            *(int*)(e + 24) = slots[i].State;
            e[28] = slots[i].KisyuCode;
            e[29] = slots[i].GenerationCode;
            byte[] name = enc.GetBytes(slots[i].Name ?? "");
            int n = Math.Min(name.Length, NATIVE_ENTRY_SIZE - 30 - 1);
            for (int k = 0; k < n; k++) e[30 + k] = name[k];
        }
    }

    private static Slot Copy(Slot s)
    {
        return new Slot { No = s.No, Check = s.Check, ID = s.ID, State = s.State, Name = s.Name, KisyuCode = s.KisyuCode, GenerationCode = s.GenerationCode };
    }

    /// <summary>Looks every slot up on the link: connected when a drive answers at its station.</summary>
    public static void RefreshStates()
    {
        EnsureLoaded();
        lock (s_lock) RefreshStatesLocked();
    }

    private static void RefreshStatesLocked()
    {
        ReloadLiveSettingsLocked();
        for (int i = 0; i < CONNECT_MAX; i++)
        {
            Slot s = s_table[i];
            if (i >= s_tableCount) { s.State = STATE_UNKNOWN; continue; }
            SimulatedDrive d = null;
            foreach (SimulatedDrive x in s_drives) if (x.Station == s.ID) { d = x; break; }
            s.State = (d != null && d.Online) ? STATE_CONNECTED : STATE_NOT_CONNECTED;
            if (d != null)
            {
                s.KisyuCode = (byte)d.ModelIndex;
                s.GenerationCode = d.GenerationCode;
            }
        }
    }

    private static DateTime s_iniTime = DateTime.MinValue;
    private static readonly Dictionary<int, ushort> s_tripApplied = new Dictionary<int, ushort>();

    /// <summary>
    /// drives.ini changed while the program runs: takes each drive's Drive&lt;n&gt;_Online again (a
    /// drive unplugged or plugged in), and trips a drive whose Drive&lt;n&gt;_Trip names a new alarm code.
    /// </summary>
    private static void ReloadLiveSettingsLocked()
    {
        DateTime t;
        try
        {
            t = File.Exists(DrivesIniPath) ? File.GetLastWriteTimeUtc(DrivesIniPath) : DateTime.MinValue;
        }
        catch (IOException)
        {
            return;
        }
        if (t == s_iniTime) return;
        bool first = s_iniTime == DateTime.MinValue;
        s_iniTime = t;
        var ini = ReadIni(DrivesIniPath);
        for (int i = 0; i < s_drives.Count; i++)
        {
            string p = "Drive" + i.ToString(CultureInfo.InvariantCulture) + "_";
            s_drives[i].Online = IntValue(ini, "Drives", p + "Online", 1) != 0;
            ushort trip = (ushort)IntValue(ini, "Drives", p + "Trip", 0);
            ushort applied;
            s_tripApplied.TryGetValue(i, out applied);
            s_tripApplied[i] = trip;
            if (trip != 0 && trip != applied && !first) s_drives[i].RaiseAlarm(trip);
        }
    }

    [DllImport("FLoader.dll", CallingConvention = CallingConvention.Cdecl)]
    private static extern void Loader_Stub_SetConnectionNo(int no);
    private static bool s_nativeMissing;

    /// <summary>Hands the connection number of the target to the native stand-in (libFLoader.so).</summary>
    private static void PublishTargetLocked()
    {
        if (s_nativeMissing) return;
        int n = Math.Max(0, Array.IndexOf(CheckedSlots(), s_target));
        try
        {
            Loader_Stub_SetConnectionNo(n);
        }
        catch (Exception)
        {
            // DllNotFoundException / EntryPointNotFoundException: no native stand-in beside the exe
            s_nativeMissing = true;
        }
    }

    private static int FirstCheckedSlotLocked()
    {
        for (int i = 0; i < s_tableCount; i++) if (s_table[i].Check) return i;
        return 0;
    }

    /// <summary>
    /// Checked slots in table order (the "connection inverter list"); when none is checked, every
    /// slot of the table, and with an empty table slot 0, so the list is never empty.
    /// </summary>
    public static int[] CheckedSlots()
    {
        EnsureLoaded();
        lock (s_lock)
        {
            var r = new List<int>();
            for (int i = 0; i < s_tableCount; i++) if (s_table[i].Check) r.Add(i);
            if (r.Count == 0) for (int i = 0; i < s_tableCount; i++) r.Add(i);
            if (r.Count == 0) r.Add(0);
            return r.ToArray();
        }
    }

    /// <summary>Chooses the target by its position in the checked list.</summary>
    public static void ChangeTarget(int listIndex)
    {
        int[] slots = CheckedSlots();
        if (listIndex < 0 || listIndex >= slots.Length) throw new ArgumentOutOfRangeException("listIndex");
        lock (s_lock)
        {
            s_target = slots[listIndex];
            PublishTargetLocked();
        }
    }

    /// <summary>Slot index of the current target.</summary>
    public static int TargetSlot
    {
        get { EnsureLoaded(); lock (s_lock) return s_target; }
    }

    /// <summary>Position of the current target in the checked list (the connection number).</summary>
    public static int TargetListIndex
    {
        get
        {
            int[] slots = CheckedSlots();
            int t = TargetSlot;
            return Math.Max(0, Array.IndexOf(slots, t));
        }
    }

    /// <summary>Station number of the current target (0 when the table is empty).</summary>
    public static int TargetStation
    {
        get
        {
            EnsureLoaded();
            lock (s_lock) return s_tableCount > 0 ? s_table[s_target].ID : 0;
        }
    }

    /// <summary>The drive at the current target's station, or null when none answers there.</summary>
    public static SimulatedDrive Current
    {
        get { return FindByStation(TargetStation); }
    }

    /// <summary>The model index of the current target (the drive's, else the table's).</summary>
    public static int TargetModelIndex
    {
        get
        {
            SimulatedDrive d = Current;
            if (d != null) return d.ModelIndex;
            EnsureLoaded();
            lock (s_lock) return s_tableCount > 0 ? s_table[s_target].KisyuCode : 0;
        }
    }
    #endregion
}
