    /// <summary>
    /// Holds shared constants: an INI file name, a section name and a key name, the four
    /// hidden-code modes and a password-protect section name. It also holds two enums: the status
    /// filters applied when parameters are read, and the cancel types that WrapFuncCode compares
    /// with a record's byteCancelBitArray.
    /// </summary>
    public class WrapPRDDef
    {

     public  const string _IDS_UIE_INIFILENAME = "XLoader.INI";
     public  const string _SRV_PRD_X_TYPE_KISYUINF_SECTION = "KISYUINF";
     public  const string _SRV_PRD_X_TYPE_NUMOFKISYU_KEY = "NumofKisyuInf";
     public  const int _PRM_CODE_HIDDEN_NON_SECRET = 0;
     public  const int _PRM_CODE_HIDDEN_SECRETMODE1 = 1;
     public  const int _PRM_CODE_HIDDEN_SECRETMODE2 = 2;
     public  const int _PRM_CODE_HIDDEN_SECRETMODE3 = 3;
     public const string _IDS_PRD_SECTION_PASSWORD_PROTECT = "PasswordProtect";

    /**
      @brief  パラメータ読み込み時のフィルタステータス。
      @date   2011.08.23
    */
    public enum ReadAmpIgnoreFilters {
	    Nothing        = 0,    //無視なし
	    SecretCode     = 1,    //シークレットコード
	    // The names FuncCodeForm uses for the same two values.
	    AMP_NONE       = Nothing,
	    AMP_DEFFERRENT_KISYU = SecretCode
    };

    /// <summary>
    /// Declared as byte so each member compares directly with byteCancelBitArray after a (Byte)
    /// cast; the values 6, 9 and 14 have no name.
    /// </summary>
    internal enum cancelType : byte {
        User     = 1,
        Disabled = 2,
        None     = 3,
        Off      = 4,
        Off1     = 5,
        Infinit  = 7,
        Test     = 8,
        Auto     = 10,
        Off2     = 11,
        Off3     = 12,
        Off4     = 13,
        Inherit  = 15,
        Auto2    = 16,
        Cont     = 17,
        OnOff    = 18
    };
    };
