/*
 * Lets managed code read and change one native function-code record through a raw pointer, so
 * every getter and setter works directly on that memory. setValue and checkValue turn user text
 * into a number. A special word such as "OFF" or "Auto" counts only when it matches the record's
 * cancel type. In hex mode, text is read as hex only with a 0x prefix. checkValue then tests the
 * number against the record's inclusive minimum and maximum. UnitCalculation rescales the value,
 * the limits and the defaults together, and the parent collection supplies the context for the
 * unit and decimal-place queries.
 */
using System;
using System.Linq;
using Module1 = WrapFuncCodeModule;

    public partial class WrapFuncCode
    {
        /// <summary>
        /// Points at the record that every accessor below dereferences, so the record's memory must
        /// stay valid for as long as this wrapper is used.
        /// </summary>
        unsafe SPrdSdSy_Data* _data;
        public uint index;
        /// <summary>
        /// Gives the collection-level context used by IsKwHpTriggerCode, ChangeUnit and
        /// IsUpDecimalPlace; only IsKwHpTriggerCode and IsUpDecimalPlace cope with it being null.
        /// </summary>
        WrapFuncCodeCollection _parent;

        unsafe CDataFormatFacade* _dataFormatFacade;

        /// <summary>
        /// Stores the pointer itself, not a copy of the record, so writes through this wrapper are
        /// seen by anyone else holding the same record.
        /// </summary>
        public unsafe WrapFuncCode(SPrdSdSy_Data* data, WrapFuncCodeCollection parent)
        {
            _data = data;
            _parent = parent;
            index = 0;
        }

        /// <summary>
        /// Leaves _data null, so the accessors that dereference _data must not be called on an
        /// instance built this way.
        /// </summary>
        private WrapFuncCode()
        {
        }

        /// <summary>
        /// インスタンスの値を設定します。
        /// </summary>
        /// <param name="value">設定値</param>
        /// <param name="nInitState">BASICモードなら1 User mode なら0</param>
        /// <exception cref="System.FormatException">設定値がフォーマット異常の場合</exception>
        public unsafe void setValue(string value, int nInitState)
        {
            // A special word is recognised only when its helper also finds a matching cancel type;
            // otherwise the same text falls through to numeric parsing, where words like "OFF"
            // throw FormatException.
            if (!isCancelOff(value) && !isCancel999(value) && !isCancelInfinit(value)
                && !isCancelTEST(value) && !isCancelAuto(value) && !isCancelInherit(value)
                && !isCancelCont(value) && !isCancelOnOff(value))
            {
                // dataFormat 17 is handled like the two hex flags: any of the three switches on
                // the prefix check below.
                if ((*_data).hexFlg == (byte)1 || (*_data).hexDispFlg == (byte)1 || (*_data).dataFormat == (ushort)17)
                {
                    String head = "";
                    // Requiring more than two characters means a bare "0x" leaves head empty and
                    // goes to Double.Parse, which throws FormatException.
                    if (value.Length > 2)
                    {
                        head = value.Substring(0, 2);
                    }

                    if ((head.Equals("0x") == true) || (head.Equals("0X") == true))
                    {
                        // Only the text after the prefix reaches the decimal-point check and the
                        // hex parse.
                        String valueNotHex = Module1.removeHexHead(value);

                        // 小数点入ってるならエラー
                        if (valueNotHex.IndexOf(".") >= 0)
                        {
                            throw new FormatException("入力形式が異常です");
                        }
                        // HexNumber takes no sign or prefix, so "0xFF" gives 255, "0xFFFFFFFF"
                        // wraps to -1, and more than eight significant digits throws
                        // OverflowException.
                        setValue(Int32.Parse(valueNotHex, System.Globalization.NumberStyles.HexNumber), nInitState);
                    }
                    else
                    {
                        // In hex mode, text without the prefix is still read as decimal, so "10"
                        // stores ten and "1A" throws FormatException.
                        setValue(Double.Parse(value, System.Globalization.NumberStyles.Any), nInitState);
                    }
                }
                else
                {
                    // For codes not in hex mode, NumberStyles.Any with the current culture accepts
                    // forms such as "1,000" (1000), "(5)" (-5) and "1e3" (1000), while "0x10"
                    // throws FormatException.
                    setValue(Double.Parse(value, System.Globalization.NumberStyles.Any), nInitState);
                }
            }
            else
            {
                // Every recognised special word stores the same number, 32767.0, so which word was
                // typed is not kept in the record.
                setValue(32767.0, nInitState);
            }
        }

        /// <summary>
        /// 入力値が有効範囲内かチェックします。
        /// </summary>
        /// <param name="value">入力値</param>
        /// <returns>0:正常 1:異常</returns>
        public unsafe int checkValue(string value)
        {
            // Every special word that setValue accepts is accepted here without a numeric parse.
            if (isCancelOff(value) || isCancelInfinit(value) || isCancelTEST(value) || isCancelAuto(value)
                || isCancelInherit(value) || isCancelCont(value) || isCancelOnOff(value))
            {
                // These words are accepted without a range check, whatever the minimum and maximum
                // are.
                return 0;
            }
            else if (isCancel999(value))
            {
                // "999" is valid here only under the User or None cancel types; under any other
                // type it is parsed as the number 999 and range-checked like any other input.
                return 0;
            }
            else
            {
                double dValue = 0;
                // Uses the same hex-mode test as setValue, so the two methods agree on which text
                // is treated as hex.
                if (((*_data).hexFlg == (byte)1 || (*_data).hexDispFlg == (byte)1 || (*_data).dataFormat == (ushort)17)
                    && value.Length > 2 && (value.Substring(0, 2) == "0x" || value.Substring(0, 2) == "0X"))
                {
                    // As in setValue, hex codes are parsed as hex only with a 0x prefix, so "10"
                    // checks as ten.
                    String valueNotHex = Module1.removeHexHead(value);
                    Int32 hexValue;
                    // A parse failure returns 1 instead of throwing, so text that makes setValue
                    // throw, such as "0x1.5" or a hex value too large for Int32, reports 1 here.
                    if (!Int32.TryParse(valueNotHex, System.Globalization.NumberStyles.HexNumber, null, out hexValue))
                    {
                        return 1;
                    }
                    dValue = hexValue;
                }
                else
                {
                    // A null provider means the current culture, the same one Double.Parse uses in
                    // setValue; the text "NaN" parses but then fails both range comparisons below
                    // and returns 1.
                    if (!Double.TryParse(value, System.Globalization.NumberStyles.Any, null, out dValue))
                    {
                        return 1;
                    }
                }

                // Once the text has parsed, the cancel type decides whether the number must also
                // lie within the limits.
                Byte byteType = (*_data).byteCancelBitArray;
                // 以下のキャンセル種別はチェックしないで良し
                if (byteType == (Byte)WrapPRDDef.cancelType.Disabled
                    || byteType == (Byte)WrapPRDDef.cancelType.None
                    || byteType == (Byte)WrapPRDDef.cancelType.Off1)
                {
                    // Under the Disabled, None and Off1 cancel types, any number that parses is
                    // valid, even one outside the minimum and maximum.
                    return 0;
                }
                else
                {
                    // Both bounds are inclusive: with minValue 0 and maxValue 100, "100" returns 0
                    // and "100.5" returns 1; the test assumes minValue is not greater than
                    // maxValue.
                    if ((*_data).minValue <= dValue
                        && dValue <= (*_data).maxValue)
                    {
                        return 0;
                    }
                    else
                    {
                        return 1;
                    }
                }
            }
        }

        /// <summary>
        /// Each isCancel helper needs an exact, case-sensitive match of its word and a matching
        /// cancel type; "off", or "OFF" under the User type, returns false.
        /// </summary>
        private unsafe Boolean isCancelOff(string value)
        {
            if (value == "OFF")
            {
                Byte byteType = (*_data).byteCancelBitArray;
                // Five cancel types (Off and Off1 to Off4) accept the same word "OFF".
                if ((byteType == (Byte)WrapPRDDef.cancelType.Off)
                    || (byteType == (Byte)WrapPRDDef.cancelType.Off1)
                    || (byteType == (Byte)WrapPRDDef.cancelType.Off2)
                    || (byteType == (Byte)WrapPRDDef.cancelType.Off3)
                    || (byteType == (Byte)WrapPRDDef.cancelType.Off4))
                {
                    return true;
                }
            }

            return false;
        }

        private unsafe Boolean isCancelInfinit(string value)
        {
            if (value == "Infinit")
            {
                // "Infinit" is matched exactly as spelled; "Infinite" does not match.
                if ((*_data).byteCancelBitArray == (Byte)WrapPRDDef.cancelType.Infinit)
                {
                    return true;
                }
            }

            return false;
        }

        private unsafe Boolean isCancelTEST(string value)
        {
            if (value == "Test")
            {
                if ((*_data).byteCancelBitArray == (Byte)WrapPRDDef.cancelType.Test)
                {
                    return true;
                }
            }

            return false;
        }

        private unsafe Boolean isCancelAuto(string value)
        {
            if (value == "Auto")
            {
                Byte byteType = (*_data).byteCancelBitArray;
                // Both Auto and Auto2 accept "Auto".
                if (byteType == (Byte)WrapPRDDef.cancelType.Auto
                    || byteType == (Byte)WrapPRDDef.cancelType.Auto2)
                {
                    return true;
                }
            }

            return false;
        }

        private unsafe Boolean isCancelInherit(string value)
        {
            if (value == "Inherit")
            {
                if ((*_data).byteCancelBitArray == (Byte)WrapPRDDef.cancelType.Inherit)
                {
                    return true;
                }
            }

            return false;
        }

        private unsafe Boolean isCancelCont(string value)
        {
            // The trailing period is part of the word, so "Cont" without it is not recognised.
            if (value == "Cont.")
            {
                if ((*_data).byteCancelBitArray == (Byte)WrapPRDDef.cancelType.Cont)
                {
                    return true;
                }
            }

            return false;
        }

        private unsafe Boolean isCancelOnOff(string value)
        {
            if (value == "On/Off")
            {
                if ((*_data).byteCancelBitArray == (Byte)WrapPRDDef.cancelType.OnOff)
                {
                    return true;
                }
            }

            return false;
        }

        private unsafe Boolean isCancel999(string value)
        {
            // This is a text comparison, so "999.0" or " 999" does not match and is treated as a
            // number.
            if (value == "999")
            {
                Byte byteType = (*_data).byteCancelBitArray;
                // The None cancel type also skips the range check in checkValue, so only the User
                // type depends on this match to accept "999".
                if (byteType == (Byte)WrapPRDDef.cancelType.User
                    || byteType == (Byte)WrapPRDDef.cancelType.None)
                {
                    return true;
                }
            }

            return false;
        } 

        /// <summary>
        /// changeFlgを取得します。
        /// </summary>
        /// <returns>変更フラグ</returns>
        public unsafe int getChangeFlg()
        {
            // UnitCalculation sets this to 1 whenever it scales by a multiplier other than 1.0.
            return (*_data).changeFlg;
        }

        /// <summary>
        /// 属性を取得します。
        /// </summary>
        /// <returns>属性</returns>
        public unsafe UInt16 getZokusei()
        {
            return (*_data).zokuseiFlg;
        }

        /// <summary>
        /// 小数点位置を取得します。
        /// </summary>
        /// <returns>小数点位置</returns>
        public unsafe Byte getDecimal()
        {
            return (*_data).decimalPoint;
        }

        /// <summary>
        /// データフォーマットを取得します。
        /// </summary>
        /// <returns>データフォーマット</returns>
        public unsafe UInt16 getDataFormat()
        {
            return (*_data).dataFormat;
        }

        /// <summary>
        /// Hexフラグを取得します
        /// </summary>
        /// <returns>1:表示値をHEXで記載する</returns>
        public unsafe byte getHexFlg()
        {
            return (*_data).hexFlg;
        }

        /// <summary>
        /// デフォルト値を取得します。
        /// </summary>
        /// <returns>デフォルト値</returns>
        public unsafe double getDefaltValue()
        {
            // Like the per-format defaults below, this value is scaled by UnitCalculation.
            return (*_data).newStandardValue;
        }

        // RAMP0276
        /// <summary>
        /// デフォルト値(日本CommFormat)を取得します。
        /// </summary>
        /// <returns>デフォルト値(日本CommFormat)</returns>
        public unsafe double getDefaltValue_JP()
        {
            return (*_data).newStandardValue_JP;
        }
        /// <summary>
        /// デフォルト値(西欧CommFormat)を取得します。
        /// </summary>
        /// <returns>デフォルト値(西欧CommFormat)</returns>
        public unsafe double getDefaltValue_JE()
        {
            return (*_data).newStandardValue_JE;
        }
        /// <summary>
        /// デフォルト値(中国CommFormat)を取得します。
        /// </summary>
        /// <returns>デフォルト値(中国CommFormat)</returns>
        public unsafe double getDefaltValue_CN()
        {
            return (*_data).newStandardValue_CN;
        }
        /// <summary>
        /// デフォルト値(海外CommFormat)を取得します。
        /// </summary>
        /// <returns>デフォルト値(海外CommFormat)</returns>
        public unsafe double getDefaltValue_EN()
        {
            return (*_data).newStandardValue_EN;
        }
        /// <summary>
        /// デフォルト値(一荘CommFormat)を取得します。
        /// </summary>
        /// <returns>デフォルト値(一荘CommFormat)</returns>
        public unsafe double getDefaltValue_UX()
        {
            return (*_data).newStandardValue_UX;
        }
        /// <summary>
        /// デフォルト値(MitaVikCommFormat)を取得します。
        /// </summary>
        /// <returns>デフォルト値(MitaVikCommFormat)</returns>
        public unsafe double getDefaltValue_Mitavik()
        {
            return (*_data).newStandardValue_Mitavik;
        }

        /// <summary>
        /// 最大値を取得します。
        /// </summary>
        /// <returns>最大値</returns>
        public unsafe double getMaxValue()
        {
            return (*_data).maxValue;
        }

        /// <summary>
        /// 最小値を取得します。
        /// </summary>
        /// <returns>最小値</returns>
        public unsafe double getMinValue()
        {
            return (*_data).minValue;
        }

        /// <summary>
        /// Stepを取得します。
        /// </summary>
        /// <returns>Step値</returns>
        public unsafe double getStep()
        {
            // 以下処理はVisual Basic2005特有の数値演算なので
            // CのPRMDll.dllに数値演算が依存することのないようにWrapProjで実装します。
            //   Step値=0の場合設定データ値から決定する
            double step = (*_data).step;

            // Only an exact zero triggers the fallback, so a very small stored step is returned
            // unchanged.
            if (step == 0)
            {
                // The fallback depends only on dataFormat, so codes sharing a format share the
                // same default step.
                return Module1.GetCommFormatStep((*_data).dataFormat);
            }
            else
            {
                return step;
            }
        }

        /// <summary>
        /// 表示フラグを取得します。
        /// </summary>
        /// <returns>表示フラグ</returns>
        public unsafe Byte getDispFlg()
        {
            // The stored field is signed, so the cast maps a stored -1 to 255.
            return (Byte)(*_data).cDispFlg;
        }

        /// <summary>
        /// 駆動中変更不可フラグを取得します。
        /// </summary>
        /// <returns>駆動中変更不可フラグ</returns>
        public unsafe Byte getNoChangableWhileDrivingFlg()
        {
            return (Byte)(*_data).cNoChangableWhileDrivingFlg;
        }

        /// <summary>
        /// 書き込み禁止フラグを取得します。
        /// </summary>
        /// <returns>書き込み禁止フラグ</returns>
        public unsafe Byte getReadOnlyFlg()
        {
            // Returns cSearchFlg, narrowed to Byte the same way as the other signed flags.
            return (Byte)(*_data).cSearchFlg;
        }

        /// <summary>
        /// 値を取得します。
        /// </summary>
        /// <returns>値</returns>
        public unsafe double getValue()
        {
            return (*_data).value;
        }

        /// <summary>
        /// csvの値を取得します。
        /// </summary>
        /// <returns>CSVの値</returns>
        public unsafe double getCsvValue()
        {
            return (*_data).csvValue;
        }

        /// <summary>
        /// リードで読み込んだ値を取得します。
        /// </summary>
        /// <returns>リードで読み込んだ値</returns>
        public unsafe double getReadValue()
        {
            return (*_data).readValue;
        }

        /// <summary>
        /// データコピーを取得します。
        /// </summary>
        /// <returns>データコピー</returns>
        public unsafe Byte getDataCopy()
        {
            return (*_data).byteDataCopy;
        }

        /// <summary>
        /// エラーコードを取得します。
        /// </summary>
        /// <returns>エラーコード</returns>
        public unsafe int getErrorCode()
        {
            return (*_data).errorCode;
        }

        /// <summary>
        /// 比較演算時の値を取得します。
        /// </summary>
        /// <returns>比較演算時の値</returns>
        public unsafe double getComparisonValue()
        {
            return (*_data).comparisonValue;
        }

        /// <summary>
        /// 印字フラグを取得します。
        /// </summary>
        /// <returns>印字フラグ</returns>
        public unsafe Byte getPrintFlg()
        {
            return (Byte)(*_data).cPrintFlg;
        }

        /// <summary>
        /// キャンセルビット配列を取得します。
        /// </summary>
        /// <returns>キャンセルビット配列</returns>
        public unsafe Byte getCancelBitArray()
        {
            return (*_data).byteCancelBitArray;
        }

        /// <summary>
        /// 編集タイプフラグを取得します。
        /// </summary>
        /// <returns>編集タイプフラグ</returns>
        public unsafe int getEditTypeFlg()
        {
            return (*_data).type;
        }

        /// <summary>
        /// リストNOを取得します。
        /// </summary>
        /// <returns>リストNO</returns>
        public unsafe int getListNum()
        {
            return (*_data).list_num;
        }

        /// <summary>
        /// 不可視コードフラグを取得します。
        /// </summary>
        /// <returns>不可視コード</returns>
        public unsafe Int16 getSecret()
        {
            return (*_data).wHiddenCodeFlg;
        }

        /// <summary>
        /// ユーザ定義ビット配列を取得します。
        /// </summary>
        /// <returns>ユーザ定義ビット配列</returns>
        public unsafe Byte getUserDefineBitArray()
        {
            return (*_data).byteUserDefine;
        }

        /// <summary>
        /// エラーフラグを取得します。
        /// </summary>
        /// <returns>エラーフラグ</returns>
        public unsafe Byte getErrorFlg()
        {
            return (*_data).byteErrFlg;
        }

        /// <summary>
        /// 通信フラグを取得します。
        /// </summary>
        /// <returns>通信フラグ</returns>
        public unsafe Byte getCommunicationFlg()
        {
            return (*_data).byteCommunication;
        }

        /// <summary>
        /// 属性読み込みフラグを取得します。
        /// </summary>
        /// <returns>属性読み込みフラグ</returns>
        public unsafe Byte getZokuseiReadFlg()
        {
            return (*_data).byteZokuseiReadFlg;
        }

        /// <summary>
        /// チューニングフラグを取得します。
        /// </summary>
        /// <returns>チューニングフラグ</returns>
        public unsafe Byte getTuningFlg()
        {
            return (*_data).byteTuning;
        }

        /// <summary>
        /// 固定フラグを取得します。
        /// </summary>
        /// <returns>ロックフラグ</returns>
        public unsafe Byte getLockedFlg()
        {
            return (*_data).byteLocked;
        }

        /// <summary>
        /// リード結果を取得します。
        /// </summary>
        /// <returns>リード結果</returns>
        public unsafe double[] getUnLockValue()
        {
            // The count comes from the record, and a count of 0 gives an empty array.
            int num = (*_data).UnLockValueNum;
            double[] ary = new double[num];

            for (int i = 0; i < num; ++i)
            {
                // Copies into a new managed array, so later changes to the record do not show up
                // in an array already returned.
                ary[i] = (*_data).UnLockValue[i];
            }

            return ary;
        }

        /// <summary>
        /// 比較演算結果を取得します。
        /// </summary>
        /// <returns>比較演算結果</returns>
        public unsafe Byte getComparisonFlg()
        {
            return (*_data).byteComparison;
        }

        /// <summary>
        /// 操作方法を取得します。
        /// </summary>
        public unsafe Byte getOperationCode()
        {
            return (*_data).operationCode;
        }

        /// <summary>
        /// 変更フラグを設定します。
        /// </summary>
        /// <param name="changeFlg">変更フラグ</param>
        public unsafe void setChangeFlg(int changeFlg)
        {
            (*_data).changeFlg = changeFlg;
        }

        /// <summary>
        /// 属性を設定します。
        /// </summary>
        /// <param name="zokusei">属性</param>
        public unsafe void setZokusei(UInt16 zokusei)
        {
            (*_data).zokuseiFlg = zokusei;
        }

        /// <summary>
        /// 小数点位置を設定します。
        /// </summary>
        /// <param name="decimal">小数点位置</param>
        public unsafe void setDecimal(Byte @decimal)
        {
            (*_data).decimalPoint = @decimal;
        }

        /// <summary>
        /// デフォルト値を設定します。
        /// </summary>
        /// <param name="value">デフォルト値</param>
        public unsafe void setDefaltValue(double value)
        {
            (*_data).newStandardValue = value;
        }

        /// <summary>
        /// データフォーマットファサードを設定します。
        /// </summary>
        /// <param name="facade">データフォーマットファサード</param>
        public unsafe void setDataFormatFacade(CDataFormatFacade* facade)
        {
            // Holds only the pointer; nothing shown here reads or frees the facade.
            _dataFormatFacade = facade;
        }

        /// <summary>
        /// Stepを設定します。
        /// </summary>
        /// <param name="step">Step値</param>
        public unsafe void setStep(double step)
        {
            (*_data).step = step;
        }

        /// <summary>
        /// エラーコードを設定します。
        /// </summary>
        /// <param name="errCode">エラーコード</param>
        public unsafe void setErrorCode(int errCode)
        {
            (*_data).errorCode = errCode;
        }

        /// <summary>
        /// 印字フラグを設定します。
        /// </summary>
        /// <param name="flg">印字フラグ</param>
        public unsafe void setPrintFlg(Byte flg)
        {
            (*_data).cPrintFlg = (SByte)flg;
        }

        /// <summary>
        /// ユーザ定義ビット配列を設定する
        /// </summary>
        /// <param name="userDefine">ユーザ定義</param>
        public unsafe void setUserDefineBitArray(Byte userDefine)
        {
            (*_data).byteUserDefine = userDefine;
        }

        /// <summary>
        /// 編集タイプフラグを設定する
        /// </summary>
        /// <param name="value">編集タイプフラグ</param>
        public unsafe void setEditTypeFlg(int value)
        {
            // RAMP0181
            (*_data).type = value;
        }

        /// <summary>
        /// エラーフラグを設定する。
        /// </summary>
        public unsafe void setErrorFlg(Byte errFlg)
        {
            (*_data).byteErrFlg = errFlg;
        }

        /// <summary>
        /// Static, so it needs no record and can be called without any instance.
        /// </summary>
        public static unsafe void ReleaseKwHpTable()
        {
            Module1.releaseKwHpTable();
        }

        /// <summary>
        /// 未定義データが単位送信用のデータか判定する
        /// </summary>
        /// <returns>true:している false：していない</returns>
        public unsafe Boolean IsKwHpTriggerCode()
        {
            Boolean ret = false;
            // A wrapper without a parent reports false instead of querying the module.
            if (_parent != null)
            {
                // Passes the parent's wPassageMode and the record's bytes starting 8 bytes past
                // _data, read as a char pointer; any nonzero result counts as true.
                ret = Module1.isKwHpTriggerCode(_parent.getStruct()->_s_PRDDef.wPassageMode,
                    (sbyte*)((byte*)_data + 8)) != 0 ? true : false;
            }
            return ret;
        }

        /// <summary>
        /// datapin指定があったデータの表示単位切替を行います。
        /// </summary>
        public unsafe void ChangeUnit()
        {
            // Works on the parent's whole structure rather than on this record alone, and throws
            // NullReferenceException when _parent is null.
            Module1.changeUnit(_parent.getStruct());
        }

        // データ値・範囲・Steps値に対して演算を行います
        public unsafe void UnitCalculation(double dMultiplier)
        {
            // A multiplier of exactly 1.0 scales nothing in effect, so it leaves changeFlg as it
            // was.
            if (dMultiplier != 1.0)
            {
                (*_data).changeFlg = 1;     // the new value is written with the edited codes
            }
            (*_data).value *= dMultiplier;

            (*_data).maxValue *= dMultiplier;
            (*_data).minValue *= dMultiplier;

            (*_data).newStandardValue *= dMultiplier;
            (*_data).newStandardValue_JP *= dMultiplier;
            (*_data).newStandardValue_JE *= dMultiplier;
            (*_data).newStandardValue_CN *= dMultiplier;
            (*_data).newStandardValue_EN *= dMultiplier;
            (*_data).newStandardValue_UX *= dMultiplier;
            (*_data).newStandardValue_Mitavik *= dMultiplier;
        }

        /// <summary>
        /// Changing the cancel type changes which special words setValue and checkValue accept, and
        /// whether checkValue tests the range.
        /// </summary>
        public unsafe void setCancelFlg(Byte byCancelFlg)
        {                                                    
            (*_data).byteCancelBitArray = byCancelFlg;
        }

        /// <summary>
        /// PasswordProtect属性フラグを取得する
        /// </summary>
        /// <returns>PasswordProtect属性フラグ</returns>
        public unsafe Byte getPWZokuseiFlg()
        {
            return (*_data).byteUseCommon;
        }

        /// <summary>
        /// PasswordProtect属性フラグを設定する
        /// </summary>
        /// <param name="pwFlg">PasswordProtect属性フラグ</param>
        public unsafe void setPWZokuseiFlg(Byte pwFlg)
        {
            (*_data).byteUseCommon = pwFlg;
        }

        /// <summary>
        /// PasswordProtect属性比較フラグを取得する
        /// </summary>
        /// <returns>PasswordProtect属性比較フラグ</returns>
        public unsafe Byte getPWCompZokuseiFlag()
        {
            return (*_data).byteUseCommonComp;
        }

        /// <summary>
        /// ユーザー小数設定
        /// </summary>
        public Boolean IsUpDecimalPlace()
        {
            // A wrapper without a parent reports false.
            return (_parent == null) ? false : _parent.IsUpDecimalPlace();
        }

        /// <summary>
        /// 表示フラグの設定
        /// </summary>
        public unsafe void setDispFlg(int inFlg)
        {
            // Any nonzero input is stored as 1, so -5 and 2 both give 1.
            if (inFlg == 0)
            {
                _data->cDispFlg = 0;
            }
            else
            {
                _data->cDispFlg = 1;
            }
        }

        // C# ReleaseExe以下特有の処理ここから
        /// <summary>
        /// 保護属性チェックする際に、小数の値を見ないといけないので、設定値（Funcコード）を変更する関数
        /// ※Maxが小さくなることはない前提
        /// </summary>
        public unsafe void setMaxValue(double inMax)
        {

            (*_data).maxValue = inMax;

        }

        // C# ReleaseExe以下特有の処理ここから
        /// <summary>
        /// 保護属性チェックする際に、小数の値を見ないといけないので、設定値（Funcコード）を変更する関数
        /// </summary>
        public unsafe void setMinValue(double inMin)
        {
            (*_data).minValue = inMin;
        }

        /// <summary>
        /// 不可視コードフラグを設定する
        /// </summary>
        /// <param name="inSetValue">不可視コード値</param>
        public unsafe void setSecret(Int16 inSetValue)
        {

            (*_data).wHiddenCodeFlg = inSetValue;

        }

            }
