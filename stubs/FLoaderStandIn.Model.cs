// Stand-in for the vendor's drive communication library FLoader.dll and the drives behind the
// link: what a simulated drive takes from its model's data (the model codes from XLoader.ini, the
// region and voltage of its capacity, and the function codes with their default values and the
// read-only marks from the model's function-code definition file, the tab-separated .def table
// that WrapFuncCodeCollection reads).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

internal static class ModelData
{
    // definition file columns (WrapFuncCodeCollection.DEF_COLUMNS)
    private const int COL_CODE = 0, COL_MIN = 4, COL_MAX = 5, COL_DEFAULT = 6, COL_STEP = 7, COL_FORMAT = 9, COL_READONLY = 17;

    public static void ApplyModel(SimulatedDrive d)
    {
        try
        {
            byte kc, gen;
            if (ALRIRIO.API.GetKisyuCodes(d.ModelIndex, out kc, out gen))
            {
                d.KisyuCode = kc;
                d.GenerationCode = gen;
            }
        }
        catch (Exception)
        {
            // without XLoader.ini the drive keeps model code 0
        }
        LoadDefinition(d);
    }

    /// <summary>Loads the model's defaults once the definition file can be found (it lies in the
    /// extracted model data, which exists only after the program has started).</summary>
    public static bool LoadDefinition(SimulatedDrive d)
    {
        if (d.HasDefinition)
        {
            return true;
        }
        string path;
        try
        {
            path = ALRIRIO.API.FindDefinitionFileOfKisyu(d.ModelIndex);
        }
        catch (Exception)
        {
            return false;
        }
        if (string.IsNullOrEmpty(path) || !File.Exists(path))
        {
            return false;
        }
        var defaults = new Dictionary<string, ushort>(StringComparer.Ordinal);
        var readOnly = new List<string>();
        var steps = new Dictionary<string, double>(StringComparer.Ordinal);
        var ranges = new Dictionary<string, SimulatedDrive.CodeRange>(StringComparer.Ordinal);
        try
        {
            foreach (string raw in File.ReadAllLines(path, Encoding.UTF8))
            {
                string line = raw.TrimEnd('\r');
                if (line.Trim().Length == 0 || line.StartsWith("#") || line.StartsWith("Code\t"))
                {
                    continue;
                }
                string[] c = line.Split('\t');
                string code = c[COL_CODE].Trim();
                if (code.Length == 0)
                {
                    continue;
                }
                double def = Parse(c, COL_DEFAULT, 0);
                double step = Parse(c, COL_STEP, 0);
                ushort format = (ushort)Parse(c, COL_FORMAT, 0);
                if (step <= 0) step = WrapFuncCodeModule.GetCommFormatStep(format);
                defaults[code] = WrapFuncCodeCollection.ValueToRaw(def, format, step);
                steps[code] = step < 1 ? step : 1.0;
                if (c.Length > COL_MAX && c[COL_MIN].Trim().Length > 0 && c[COL_MAX].Trim().Length > 0)
                {
                    ranges[code] = new SimulatedDrive.CodeRange { Min = Parse(c, COL_MIN, 0), Max = Parse(c, COL_MAX, 65535), Step = step, Format = format };
                }
                if (Parse(c, COL_READONLY, 0) != 0)
                {
                    readOnly.Add(code);
                }
            }
        }
        catch (Exception)
        {
            return false;
        }
        d.LoadDefinition(defaults, readOnly, steps, ranges);
        // the voltage of the capacity comes from the model data too
        try
        {
            d.SetModelWord(ALRIRIO.API.GetRegionCode(d.ModelIndex), ALRIRIO.API.GetVoltageCodeOfCapacity(d.ModelIndex, d.CapacityCode));
        }
        catch (Exception)
        {
            // without the model's capacity list the drive keeps its model word
        }
        return true;
    }

    private static double Parse(string[] c, int i, double def)
    {
        double v;
        if (i < c.Length && double.TryParse(c[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out v))
        {
            return v;
        }
        return def;
    }
}
