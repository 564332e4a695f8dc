using System;

/// <summary>
/// The function-code sheet's door to the connected drives: every call hands on to PrdAdaptor /
/// ALRIRIO.API (the device side); the keypad's copy slots are read from the drive communication
/// library (stubs/: SimulatedDrives). Kept in one place so the collection stays free of device code.
/// </summary>
internal static class DriveLink
{
    /// <summary>Slot (index in the connection list) of the drive the sheet works with.</summary>
    public static int CurrentAmp;

    /// <summary>
    /// Station number (kyoku) of the drive in the given slot of the connection list (items look
    /// like "INV01[  1] name"); the current target's station when the slot is not listed.
    /// </summary>
    public static short Station(int ampNo)
    {
        try
        {
            string[] list = ALRIRIO.API.GetConnectionInverterList();
            if (ampNo >= 0 && ampNo < list.Length)
            {
                string[] parts = list[ampNo].Split('[', ']');
                short kyoku;
                if (parts.Length > 1 && short.TryParse(parts[1].Trim(), out kyoku))
                {
                    return kyoku;
                }
            }
        }
        catch (Exception)
        {
        }
        return PrdAdaptor.ReadKyoku();
    }

    public static ushort GetModelCode(int ampNo)
    {
        CurrentAmp = ampNo;
        try
        {
            return (ushort)PrdAdaptor.GetKisyuFromInverter();
        }
        catch (Exception)
        {
            return 0;
        }
    }

    public static bool IsOnline()
    {
        try
        {
            // A read that returns (does not throw) means the drive answered.
            ushort status = 0;
            PrdAdaptor.ReadFuncCode(PrdAdaptor.ReadKyoku(), "F00", ref status);
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>Reads one code's raw word from the drive at a station; false when the drive refuses or does not answer.</summary>
    public static bool Read(short station, string code, out ushort raw)
    {
        raw = 0;
        try
        {
            ushort status = 0;
            raw = PrdAdaptor.ReadFuncCode(station, code, ref status);
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>Reads one code of the current target drive (the one chosen in the sheet's list).</summary>
    public static bool ReadTarget(string code, out ushort raw)
    {
        raw = 0;
        try
        {
            ushort status = 0;
            raw = PrdAdaptor.ReadFuncCode(PrdAdaptor.ReadKyoku(), code, ref status);
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>Writes one code of the current target drive.</summary>
    public static bool WriteTarget(string code, ushort raw)
    {
        try
        {
            return PrdAdaptor.WriteFuncCode(PrdAdaptor.ReadKyoku(), code, raw) == 0;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>Writes one code's raw word; false when the drive refuses or does not answer.</summary>
    public static bool Write(short station, string code, ushort raw)
    {
        try
        {
            return PrdAdaptor.WriteFuncCode(station, code, raw) == 0;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>Number of copy slots of the keypad on the link.</summary>
    public static int KeypadSlotCount()
    {
        return SimulatedDrives.KeypadSlotCount;
    }

    /// <summary>Model index of the data in a keypad copy slot (1-based); -1 for an empty slot.</summary>
    public static int KeypadSlotModel(int slot)
    {
        return SimulatedDrives.KeypadSlotModel(slot);
    }

    /// <summary>Reads one code's raw word from a keypad copy slot (1-based); false when the slot does not hold it.</summary>
    public static bool ReadKeypadSlot(int slot, string code, out ushort raw)
    {
        return SimulatedDrives.ReadKeypadSlot(slot, code, out raw);
    }

    /// <summary>Stores the drive's RAM values into its EEPROM.</summary>
    public static bool SaveAll()
    {
        try
        {
            using (AutoTuningInfo a = new AutoTuningInfo()) { return a.SendAllSave(PrdAdaptor.ReadKyoku()) == 0; }
        }
        catch (Exception)
        {
            return false;
        }
    }
}
