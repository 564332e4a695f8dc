using System;
using System.Collections.Generic;
using System.IO;

/// <summary>One definition file offered for a model: its name and the ROM version it is for.</summary>
public class WrapDefineFileInfo
{
    public string FileName { get; set; }
    public string RomVer { get; set; }
}

/// <summary>
/// Finds the definition files of one model in the extracted model data
/// (MODELS/&lt;InverterDir&gt;/&lt;region&gt;/*.def). The ROM version is the "# RomVersion=" line of
/// the file (empty when the file has none).
/// </summary>
public class WrapDefineFileFilter : IDisposable
{
    private readonly int _kisyu;
    private string _searchDirectory = "";

    public WrapDefineFileFilter(int kisyuEnum)
    {
        _kisyu = kisyuEnum;
    }

    /// <summary>Folder of the files returned by the last search.</summary>
    public string SearchDirectory
    {
        get { return _searchDirectory; }
    }

    public WrapDefineFileInfo[] SearchDefineFiles()
    {
        List<WrapDefineFileInfo> list = new List<WrapDefineFileInfo>();
        string root = Path.Combine(Path.GetTempPath(), "MODELS");
        string modelDir = root;
        try
        {
            ALRIRIO.Class.LoaderKisyuIni ini = new ALRIRIO.Class.LoaderKisyuIni();
            foreach (ALRIRIO.Class.LoaderKisyu k in ini.KisyuList)
            {
                if (k.KisyuIndex == _kisyu || ini.KisyuList.Count == 1)
                {
                    modelDir = Path.Combine(root, k.KisyuDir);
                    break;
                }
            }
        }
        catch (Exception)
        {
        }
        if (!Directory.Exists(modelDir))
        {
            return list.ToArray();
        }
        string[] files = Directory.GetFiles(modelDir, "*" + WrapFuncCodeCollection.DEF_FILE_EXT, SearchOption.AllDirectories);
        Array.Sort(files, StringComparer.Ordinal);
        foreach (string f in files)
        {
            string dir = Path.GetDirectoryName(f);
            if (_searchDirectory.Length == 0)
            {
                _searchDirectory = dir;
            }
            if (dir != _searchDirectory)
            {
                continue;
            }
            list.Add(new WrapDefineFileInfo { FileName = Path.GetFileName(f), RomVer = ReadRomVersion(f) });
        }
        return list.ToArray();
    }

    private static string ReadRomVersion(string path)
    {
        const string key = "# RomVersion=";
        try
        {
            foreach (string line in File.ReadAllLines(path))
            {
                if (line.StartsWith(key, StringComparison.Ordinal))
                {
                    return line.Substring(key.Length).Trim();
                }
                if (!line.StartsWith("#"))
                {
                    break;
                }
            }
        }
        catch (Exception)
        {
        }
        return "";
    }

    public void Dispose()
    {
    }
}
