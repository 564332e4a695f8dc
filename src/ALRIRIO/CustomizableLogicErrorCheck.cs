/*
 * Checks a logic diagram made of symbol, connector and line controls, and reports the problems it
 * finds. Most methods look at one symbol, connector, canvas or form-wide count. For each fault
 * they report, they get a message, type, level and code from CustomizableLogicLogCreator, raise
 * the caller's error or warning counter through CountErrorWarning, and pass a CustomizableLogicLog
 * to logicForm.LogWriter; LogWriterDebug receives pass/fail traces. The counters are passed by ref
 * and belong to the caller, so totals build up across every check it runs; the two step-number
 * checks at the end write entries without touching them. CheakSymbol_ConnectionInOut chains the
 * signal-selection, model and connection checks, and connection tracing relies on
 * GetReferenceConnectInfoList plus the static AcceptLogicConnectOwn flag, which
 * CreateGoesBackSymbolConnectList turns on only for the length of one trace.
 */
namespace ALRIRIO {
  using System.Collections.Generic;
  using System.Drawing;
  using System.Windows.Forms;


  /// <summary>
  /// カスタマイザブルロジックエラー系関数クラス
  /// </summary>
  public static class CustomizableLogicErrorCheck
  {
    /// <summary>
    /// エラーまたは警告数量を計算する
    /// エラーの場合は、nErrorNumをプラス1
    /// 警告の場合は、nWarningNumをプラス1
    /// </summary>
    /// <param name="kind">ロジック処理後、ログに表示される項目の種類（Error|Warning|OK|Debug）</param>
    /// <param name="nErrorNum">エラー数（参照渡し）</param>
    /// <param name="nWarningNum">警告数（参照渡し）</param>
    private static void CountErrorWarning(CustomizableLogicLog.LogTypes kind, ref int nErrorNum, ref int nWarningNum)
    {
      // Only Error and Warning change a counter; every other kind leaves both untouched. The tally
      // therefore follows the LogTypes each creator method picks, not anything the calling check
      // decides.
      switch (kind)
      {
        case CustomizableLogicLog.LogTypes.Error:
          nErrorNum++;
          break;

        case CustomizableLogicLog.LogTypes.Warning:
          nWarningNum++;
          break;
      }
    }

    /// <summary>
    /// シンボルコントロールの入力、または出力チェックを行う
    /// </summary>
    /// <param name="logicForm">処理対象のカスタマイザブルロジックフォーム</param>
    /// <param name="nErrorNum">エラー数（参照渡し）</param>
    /// <param name="nWarningNum">警告数（参照渡し）</param>
    /// <param name="canvas">シンボルコントローのキャンバスコントロール</param>
    /// <param name="symbol">シンボルコントロール</param>
    /// <param name="bInput">true:入力 false:出力</param>
    /// <param name="listInOutTypeSymbol">入力、または出力設定がされていない信号シンボルチェック用リスト（参照渡し）</param>
    private static void CheakSymbol_Connection(CustomizableLogicForm logicForm, ref int nErrorNum, ref int nWarningNum,
        CustomizableLogicCanvasControl canvas, CustomizableLogicSymbolControl symbol, bool bInput,
        ref CustomizableLogicInputOutputTypeSymbolList listInOutTypeSymbol)
    {
      // Labels for the messages: the first names the side being checked, and the opposite one
      // names the far end in the two-sided mismatch message further down.
      string strInOutLogicSymbolText = "";
      string strInOutLogicSymbolOppositeText = "";
      CustomizableLogicConnectInfoList lstConnectInfo = null;

      // bInput picks both the labels and the connector list the loop walks. For example, bInput
      // false walks OutList, labels this symbol's side with Output_Output and the far side with
      // Output_Input.
      if (bInput == true) {
        strInOutLogicSymbolText = CustomizableLogicResources.Output_Input;
        strInOutLogicSymbolOppositeText = CustomizableLogicResources.Output_Output;
        lstConnectInfo = symbol.InList;
      } else {
        strInOutLogicSymbolText = CustomizableLogicResources.Output_Output;
        strInOutLogicSymbolOppositeText = CustomizableLogicResources.Output_Input;
        lstConnectInfo = symbol.OutList; ;
      }

      // Every connector in the chosen list is visited. Unconnected ones (no LineConnector) are
      // reported on either side. Connected ones are examined further only on the output side, so
      // connected inputs produce no entries in this method.
      foreach (CustomizableLogicConnectInfo connect in lstConnectInfo)
      {
        if (connect.LineConnector == null)
        {
          //接続情報がカスタムI/Fで未接続の場合は特別処理
          if (IsUnconnectedKA0(connect))
          {
            // An unconnected index-0 input of an UnconnectedKA0 logic whose Parameter1 is 0 gets
            // its own message, which carries only the symbol name, instead of the generic
            // unconnected text.
            CustomizableLogicLogCreator logCreator = CustomizableLogicLogCreator._OutputText_LineUnconnected_KA0(symbol.SymbolName);
            CountErrorWarning(logCreator.LogTypes, ref nErrorNum, ref nWarningNum);
            logicForm.LogWriter(new CustomizableLogicLog(logCreator.Message, logCreator.LogTypes, logCreator.LogLevel,
                logCreator.Code, canvas, symbol));
          }
          else if (IsUnconnectedKANot0(connect))
          {
            // An unconnected index-2 input of an Input3StepNo logic with a nonzero Parameter1
            // still uses the generic format. Here both flags passed to _OutputText_Unconnected are
            // false whatever bInput is, while the general branch below passes bInput. Example:
            // symbol L1, connector 2 fills the format with L1, the input label and "2".
            string strOutputText = string.Format(CustomizableLogicResources.OutputText_UnconnectedFormat, symbol.SymbolName, strInOutLogicSymbolText, connect.No.ToString());
            CustomizableLogicLogCreator logCreator = CustomizableLogicLogCreator._OutputText_Unconnected(strOutputText, false, false);
            CountErrorWarning(logCreator.LogTypes, ref nErrorNum, ref nWarningNum);
            logicForm.LogWriter(new CustomizableLogicLog(logCreator.Message, logCreator.LogTypes, logCreator.LogLevel,
                logCreator.Code, canvas, symbol));
          }
          else
          {
            // Any other unconnected connector. The format gets the symbol name, the side label and
            // the connector number; output connector 1 of L2 gives (L2, output label, "1").
            string strOutputText = string.Format(CustomizableLogicResources.OutputText_UnconnectedFormat, symbol.SymbolName, strInOutLogicSymbolText, connect.No.ToString());
            // Only unconnected outputs of logic symbols whose Setting has IsOutputCheckNone set
            // are silent. IsOutputNoneConnectType returns false for every input connector, so
            // unconnected inputs reaching this branch are always logged.
            if (IsOutputNoneConnectType(connect) == false)
            {
              CustomizableLogicLogCreator logCreator = CustomizableLogicLogCreator._OutputText_Unconnected(strOutputText, bInput, false);
              CountErrorWarning(logCreator.LogTypes, ref nErrorNum, ref nWarningNum);
              logicForm.LogWriter(new CustomizableLogicLog(logCreator.Message, logCreator.LogTypes, logCreator.LogLevel,
                  logCreator.Code, canvas, symbol));
            }
          }
        }
        else if (bInput == false)
        {
          // GetReferenceConnectInfoList follows the line from this output and returns the symbols
          // it reaches. It also fills symbolTracker through the ref argument, and a non-null value
          // is handled below as a loop.
          CustomizableLogicSymbolControl symbolTracker = null;
          //Lineコネクタを手繰ってたどり着いたシンボルがあるかどうかを記録
          CustomizableLogicSymbolConnectList lstSymbolConnect = connect.GetReferenceConnectInfoList(true, logicForm, ref symbolTracker);

          //Lineコネクタを手繰ってたどり着いたシンボルが開始点と同じシンボルの場合はループエラー
          if (symbolTracker != null)
          {
            // The loop log is attached to the canvas that holds symbolTracker.
            CustomizableLogicCanvasControl loopCanvas = logicForm.TabSymbolList.GetCanvasBySymbol(symbolTracker) ?? canvas;
            // The symbol-loop message is the default. It is replaced by the logic-loop message
            // when the symbol reached is a logic control.
            CustomizableLogicLogCreator logCreator = CustomizableLogicLogCreator._OutputText_SameSymbolLoop();
            if (symbolTracker is CustomizableLogicLogicControl)
            {
              // For a logic loop, the target list is rebuilt by tracing this connector again with
              // the same first argument true, now with AcceptLogicConnectOwn enabled. The type
              // checks below then run against that list instead of the first trace's result.
              logCreator = CustomizableLogicLogCreator._OutputText_SameLogicLoop();
              //遡ってたどり着いたロジック／ステップ／FB入力信号のリストを生成して、形をロジック／ステップ／FBのようにする
              lstSymbolConnect = CreateGoesBackSymbolConnectList(logicForm, true, connect, symbolTracker);
            }
            // Counted once per looping connector. The entry is attached to symbolTracker on its
            // own canvas, falling back to the current canvas when GetCanvasBySymbol returns null,
            // and not to the symbol being checked.
            CountErrorWarning(logCreator.LogTypes, ref nErrorNum, ref nWarningNum);
            logicForm.LogWriter(new CustomizableLogicLog(logCreator.Message, logCreator.LogTypes, logCreator.LogLevel,
                logCreator.Code, loopCanvas, symbolTracker));
          }

          // A null list skips the type checks for this connector. Otherwise each reached target is
          // compared with the source connector's signal type, and each mismatching target produces
          // its own entry.
          if (lstSymbolConnect != null)
          {
            foreach (CustomizableLogicSymbolConnect symbolConnect in lstSymbolConnect.SymbolConnectList)
            {
              // Branch and function-block sources are excluded. The test depends only on the
              // source, so every target of such a symbol is skipped.
              if (symbol is CustomizableLogicBranchControl || symbol is CustomizableLogicFunctionBlockControl)
              {
                //SFC Branchシンボル/FBシンボルは入出力チェック必要なし
                continue;
              }
              else
              {
                // For terminal sources the detail type is tested first: FB input/output terminals
                // and program or FB link terminals are left out of the type checks entirely.
                CustomizableLogicInOutControl inoutSymbol = null;
                if (symbol is CustomizableLogicInOutControl && symbol as CustomizableLogicInOutControl is CustomizableLogicInOutControl)
                {
                  //SFC State Program、SFC State FB、FB Link
                  inoutSymbol = symbol as CustomizableLogicInOutControl;
                  if (inoutSymbol.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.FbIn
                      || inoutSymbol.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.FbOut
                      || inoutSymbol.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.LinkProgramIn
                      || inoutSymbol.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.LinkProgramOut
                      || inoutSymbol.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.LinkFbIn
                      || inoutSymbol.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.LinkFbOut)
                  {
                    //SFC Program FBでFBに設定されてるT/Sはチェック対象外
                    continue;
                  }
                }

                // Terminal targets get a custom-signal check first. A connector of one kind is
                // rejected when the target has a custom signal of the other kind selected, that
                // is, when its AnalogOutIndex or DigitalOutIndex is 0 or more. Only the source
                // side appears in that message.
                if (symbolConnect != null && symbolConnect.SymbolControl is CustomizableLogicInOutControl)
                {
                  // From here on, inoutSymbol refers to the target terminal, not the source. So
                  // the custom-bit skip below tests the target's detail type and InOutNo.
                  inoutSymbol = symbolConnect.SymbolControl as CustomizableLogicInOutControl;
                  //入力コネクタと出力コネクタがデジタル信号同士、アナログ信号同士なら問題なし
                  if (symbolConnect != null && connect.SignalType == CustomizableLogicDef.SignalTypes.Digital)
                  {
                    // Example: a Digital connector reaching a terminal with AnalogOutIndex 2 logs
                    // the custom-signal mismatch; a negative index passes.
                    if (inoutSymbol.AnalogOutIndex >= 0)
                    {
                      //入力コネクタと出力コネクタがデジタル信号かつ出力コネクタがアナログ信号なのでエラー
                      CustomizableLogicLogCreator logCreator = CustomizableLogicLogCreator._OutputText_TypeMismatchInOutCstmSignal(
                          new string[] { MakeMessage_TypeMismatchInOut(symbol, strInOutLogicSymbolText, connect) });
                      CountErrorWarning(logCreator.LogTypes, ref nErrorNum, ref nWarningNum);
                      logicForm.LogWriter(new CustomizableLogicLog(logCreator.Message, logCreator.LogTypes, logCreator.LogLevel,
                          logCreator.Code, canvas, symbol));
                    }
                  }
                  else if (symbolConnect != null && connect.SignalType == CustomizableLogicDef.SignalTypes.Analog)
                  {
                    // The mirror case: an Analog connector reaching a terminal whose
                    // DigitalOutIndex is 0 or more.
                    if (inoutSymbol.DigitalOutIndex >= 0)
                    {
                      //入力コネクタと出力コネクタがアナログ信号かつ出力コネクタがデジタル信号なのでエラー
                      CustomizableLogicLogCreator logCreator = CustomizableLogicLogCreator._OutputText_TypeMismatchInOutCstmSignal(
                          new string[] { MakeMessage_TypeMismatchInOut(symbol, strInOutLogicSymbolText, connect) });
                      CountErrorWarning(logCreator.LogTypes, ref nErrorNum, ref nWarningNum);
                      logicForm.LogWriter(new CustomizableLogicLog(logCreator.Message, logCreator.LogTypes, logCreator.LogLevel,
                          logCreator.Code, canvas, symbol));
                    }
                  }

                  //カスタム信号チェック
                  if (inoutSymbol != null && inoutSymbol.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.Out
                      && (inoutSymbol.InOutNo == null || inoutSymbol.InOutNo == "" || inoutSymbol.InOutNo == "0100"))
                  {
                    //カスタムビットを使用していないのですり抜け
                    continue;
                  }
                }

                // Reached by non-terminal targets, and by terminal targets that are not Out
                // terminals with a null, empty or "0100" InOutNo. It is a mismatch when the two
                // connector types differ, or when the source connector is Invalid even if both
                // sides match.
                if ((symbolConnect != null && connect.SignalType != symbolConnect.ConnectInfo.SignalType)
                    || connect.SignalType == CustomizableLogicDef.SignalTypes.Invalid)
                {
                  // A target that is the step-number input (index 2 of an Input3StepNo logic) is
                  // judged separately from the general mismatch rule.
                  if (symbolConnect != null && IsStepSymbolConnector(symbolConnect.ConnectInfo))
                  {
                    // This Passed trace is written before the source kind is looked at, so it also
                    // comes before the error below.
                    logicForm.LogWriterDebug("Connect D/ACheck : Passed :(" + symbolConnect.ConnectInfo.ParentSymbol.SymbolName
                        + " requires 'Step number'.)", 1);
                    // A step symbol may drive the step-number input with a plain 0:OFF or 1:ON
                    // line. This moves on to the next target, so later targets and connectors
                    // of this symbol are still checked.
                    if (symbol is CustomizableLogicStepControl)
                    {
                      //ステップシンボルへ接続する場合は、接続線属性が0:OFFまたは1:ONでもよい。
                      continue;
                    }
                    //ステップNo指定--[0:OFF または 1:ON]--以外の信号接続でエラー
                    CustomizableLogicLogCreator logCreator = CustomizableLogicLogCreator._OutputText_InputStepSymbolNeeded(symbolConnect.ConnectInfo, symbol);
                    // Any source that is not a step symbol and drives the step-number input is an
                    // error, attached to the source symbol.
                    CountErrorWarning(logCreator.LogTypes, ref nErrorNum, ref nWarningNum);
                    logicForm.LogWriter(new CustomizableLogicLog(logCreator.Message, logCreator.LogTypes, logCreator.LogLevel,
                        logCreator.Code, canvas, symbol));
                    // return leaves the whole method, so once this error is logged, later targets
                    // and later connectors of this symbol get no further checks.
                    return;
                  }

                  //入力コネクタと出力コネクタの信号型が異なる場合はエラー
                  logicForm.LogWriterDebug("Connect D/ACheck : NG (" + connect.ParentSymbol.SymbolName + ":" + connect.SignalType.ToString()
                    + " , " + symbolConnect.ConnectInfo.ParentSymbol.SymbolName + ":" + symbolConnect.ConnectInfo.SignalType.ToString() + ")", 1);
                  // Two-part message: the source with this side's label, and the target with the
                  // opposite label, each built by MakeMessage_TypeMismatchInOut. Example: Digital
                  // output 1 of logic A reaching an Analog terminal T gives the logic format for A
                  // and the terminal format for T.
                  CustomizableLogicLogCreator logCreatorSignal = CustomizableLogicLogCreator._OutputText_TypeMismatchInOut(
                      new string[] {
                        MakeMessage_TypeMismatchInOut(symbol, strInOutLogicSymbolText, connect),
                        MakeMessage_TypeMismatchInOut(symbolConnect.SymbolControl, strInOutLogicSymbolOppositeText, symbolConnect.ConnectInfo)
                      });
                  // One entry per mismatching target. A source that reaches three mismatching
                  // targets is counted three times.
                  CountErrorWarning(logCreatorSignal.LogTypes, ref nErrorNum, ref nWarningNum);
                  logicForm.LogWriter(new CustomizableLogicLog(logCreatorSignal.Message, logCreatorSignal.LogTypes, logCreatorSignal.LogLevel,
                      logCreatorSignal.Code, canvas, symbol));
                }
                else
                {
                  // Matching types leave only a debug trace; the counters do not change.
                  logicForm.LogWriterDebug("Connect D/ACheck : OK :(" + connect.ParentSymbol.SymbolName + ":" + connect.SignalType.ToString()
                    + " , " + symbolConnect.ConnectInfo.ParentSymbol.SymbolName + ":" + symbolConnect.ConnectInfo.SignalType.ToString() + ")", 1);
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// 手繰ってたどり着いたシンボル入力信号のリストを生成して、形をロジック／ステップ／FBのようにする
    /// </summary>
    /// <param name="logicForm">処理対象のカスタマイザブルロジックフォーム</param>
    /// <param name="bInput">true:入力 false:出力</param>
    /// <param name="connectInfo">シンボル接続情報</param>
    /// <param name="symbolGoesBack">遡ってたどり着いたシンボル</param>
    /// <returns>ロジック／ステップ／FB入力信号のリスト</returns>
    private static CustomizableLogicSymbolConnectList CreateGoesBackSymbolConnectList(CustomizableLogicForm logicForm, bool bInput,
        CustomizableLogicConnectInfo connectInfo, CustomizableLogicSymbolControl symbolGoesBack)
    {
      // Runs one trace with AcceptLogicConnectOwn enabled. The flag is static, so every
      // CustomizableLogicSymbolConnectList sees it while it is set. The finally block resets it to
      // false even when the trace throws, so traces started afterwards do not inherit it.
      CustomizableLogicSymbolConnectList lstConnectGoesBack = null;
      try
      {
        CustomizableLogicSymbolConnectList.AcceptLogicConnectOwn = true;
        CustomizableLogicSymbolControl symbolControl = null;
        // The symbol reported through the ref argument is thrown away; only the list is returned,
        // and it is whatever the trace returned, null included.
        lstConnectGoesBack = connectInfo.GetReferenceConnectInfoList((bool)bInput, logicForm, ref symbolControl);
      }
      finally
      {
        CustomizableLogicSymbolConnectList.AcceptLogicConnectOwn = false;
      }
      return lstConnectGoesBack;
    }

    /// <summary>
    /// シンボルコントロールの入力、または出力系エラーログ表示用のメッセージを作成する
    /// </summary>
    /// <param name="symbolControl">シンボルコントロール</param>
    /// <param name="strSide">シンボルの出力側か入力側か</param>
    /// <param name="connectInfo">コネクタの位置情報</param>
    /// <returns>エラーログ表示板のメッセージ</returns>
    private static string MakeMessage_TypeMismatchInOut(CustomizableLogicSymbolControl symbolControl, string strSide, CustomizableLogicConnectInfo connectInfo)
    {
      // Terminal symbols are described by name, the terminal label and signal type, with no side
      // or connector number. Any other symbol uses name, the given side label, connector number
      // and signal type. Example: logic L3, label Output_Output, connector 2, Analog fills
      // TypeMismatchLogicFormat with L3, that label, "2", "Analog".
      if (symbolControl is CustomizableLogicInOutControl)
      {
        return string.Format(CustomizableLogicResources.OutputText_TypeMismatchInOutFormat,
            symbolControl.SymbolName, CustomizableLogicResources.OutputText_Terminal, connectInfo.SignalType.ToString());
      }
      return string.Format(CustomizableLogicResources.OutputText_TypeMismatchLogicFormat,
          symbolControl.SymbolName, strSide, connectInfo.No.ToString(), connectInfo.SignalType.ToString());
    }

    /// <summary>
    /// T/Sシンボルコントロールの入力、または出力チェックを行う
    /// </summary>
    /// <param name="logicForm">処理対象のカスタマイザブルロジックフォーム</param>
    /// <param name="nErrorNum">エラー数（参照渡し）</param>
    /// <param name="nWarningNum">警告数（参照渡し）</param>
    /// <param name="canvas">T/Sシンボルコントローのキャンバスコントロール</param>
    /// <param name="symbol">シンボルコントロール</param>
    /// <param name="listInOutTypeSymbol">入力、または出力設定がされていない信号シンボルチェック用リスト（参照渡し）</param>
    public static void CheakSymbol_ConnectionInOut(CustomizableLogicForm logicForm, ref int nErrorNum, ref int nWarningNum,
        CustomizableLogicCanvasControl canvas, CustomizableLogicSymbolControl symbol, ref CustomizableLogicInputOutputTypeSymbolList listInOutTypeSymbol)
    {
        // Only terminal symbols get the selection and model checks. After them, any symbol not
        // stopped by a failed selection has its connections checked, inputs first and then
        // outputs.
        CustomizableLogicInOutControl inOutSymbol = symbol as CustomizableLogicInOutControl;
        if (inOutSymbol != null)
        {
            //Terminalシンボルの入出力属性チェック
            if (CheakSymbol_SignalSelect(logicForm, ref nErrorNum, ref nWarningNum, canvas, symbol) == false)
            {
                // A terminal with no signal selected stops here, so neither the model check nor
                // either connection check runs for it. Its only entry is the selection error.
                return;
            }

            //Terminalシンボルの未使用チェック
            if (inOutSymbol.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.None ||
                inOutSymbol.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.Out)
            {
                // Out terminals with a null, empty or "0100" InOutNo skip the model check without
                // even a trace. None terminals and the other Out terminals are checked, and detail
                // types other than None and Out never reach the model check.
                if (inOutSymbol.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.Out &&
                    (inOutSymbol.InOutNo == null || inOutSymbol.InOutNo == "" || inOutSymbol.InOutNo == "0100"))
                {
                    //カスタムビットを使用していないのでチェックしない
                }
                else
                {
                    // The terminal is tested against logicForm.InverterInfo.Kisyu. An unsupported
                    // selection logs a not-used entry named by the selected signal's normal-open
                    // text, and the OK/NG trace is written in both cases.
                    string strResult = "OK";
                    CustomizableLogicKisyuInfo infoKisyu = logicForm.InverterInfo.Kisyu;
                    if (inOutSymbol.IsTargetKisyu(infoKisyu) == false)
                    {
                        strResult = "NG";
                        CheakSymbol_NotUsedInOut(logicForm, ref nErrorNum, ref nWarningNum, canvas, symbol,
                            inOutSymbol.GetSelectedSignalNormalOpenText());
                    }

                    logicForm.LogWriterDebug("InOut setting for inverter model : " + strResult
                        + " : InOut setting[" + inOutSymbol.GetSelectedSignalNormalOpenText() + "] InverterModel[" + infoKisyu.ToString() + "]", 1);
                }
            }
        }

        //Terminalシンボルの入力チェック
        CheakSymbol_Connection(logicForm, ref nErrorNum, ref nWarningNum,
            canvas, symbol, true, ref listInOutTypeSymbol);

     
        //Terminalシンボルの出力チェック
        CheakSymbol_Connection(logicForm, ref nErrorNum, ref nWarningNum,
            canvas, symbol, false, ref listInOutTypeSymbol);
    }

    /// <summary>
    /// シンボルコントロールが他のシンボルコントロールに重なっていないかをチェックする
    /// </summary>
    /// <param name="logicForm">処理対象のカスタマイザブルロジックフォーム</param>
    /// <param name="nErrorNum">エラー数（参照渡し）</param>
    /// <param name="nWarningNum">警告数（参照渡し）</param>
    /// <param name="canvasControl">シンボルコントローのキャンバスコントロール</param>
    /// <param name="symbolControl">シンボルコントロール</param>
    public static void CheakSymbol_TouchOtherObject(CustomizableLogicForm logicForm, ref int nErrorNum, ref int nWarningNum,
        CustomizableLogicCanvasControl canvasControl, CustomizableLogicSymbolControl symbolControl)
    {
      // Comments are never position-checked, and logic controls with IsHiddenControl set are
      // skipped as well.
      if (symbolControl is CustomizableLogicCommentControl)
      {
        //コメントは位置チェックなし
        return;
      }

      if (symbolControl is CustomizableLogicLogicControl)
      {
        //論理シンボルはIsHiddenの状態により変化
        //IsHiddenControl=Trueはチェック対象外
        if (((CustomizableLogicLogicControl)symbolControl).IsHiddenControl.Equals(true))
        {
          return;
        }
      }

      // At most one entry per call. The first other symbol at exactly the same Location logs a
      // duplicate-position entry; otherwise the first one whose bounds intersect logs an overlap.
      // Either case ends the scan.
      bool bIntersects = true;
      bool bStartPosition = true;
      bool bStartPositionOfLogic = false;
      // Compared with each candidate through Rectangle.IntersectsWith, which needs a real overlap
      // on both axes, so symbols that only touch edges pass. Example: target at (0,0) size 10x10
      // and another at (10,0): 10 < 0+10 fails, so there is no overlap.
      Rectangle rcTarg = new Rectangle(symbolControl.Location, symbolControl.Size);

      //TouchOtherObject判定を行う
      foreach (Control controls in canvasControl.Controls)
      {
        // Reset for each control, so a location hit suppresses the overlap test only for that same
        // control.
        bStartPositionOfLogic = false;
        CustomizableLogicSymbolControl symbolControlControl = controls as CustomizableLogicSymbolControl;
        // Ignored: controls that are not symbols, symbols flagged IsPossibleUndoDeleted, comments,
        // and the target itself.
        if (symbolControlControl != null && symbolControlControl.IsPossibleUndoDeleted == false)
        {
          if (controls is CustomizableLogicSymbolControl && !(controls is CustomizableLogicCommentControl))
          {
            CustomizableLogicSymbolControl symbol = controls as CustomizableLogicSymbolControl;
            if (symbol != null && symbol != symbolControl)
            {
              // Only the top-left points are compared; sizes play no part in this test.
              if (bStartPosition == true)
              {
                //始点位置のチェック
                if (symbol.Location == symbolControl.Location)
                {
                  CustomizableLogicLogCreator logCreator = CustomizableLogicLogCreator._OutputText_LocationDoubling();
                  CountErrorWarning(logCreator.LogTypes, ref nErrorNum, ref nWarningNum);
                  logicForm.LogWriter(new CustomizableLogicLog(logCreator.Message, logCreator.LogTypes, logCreator.LogLevel,
                      logCreator.Code, canvasControl, symbolControl));
                  bStartPosition = false;
                  bStartPositionOfLogic = true;
                }
              }

              // Skipped for the control that just matched by location, so that pair gives only the
              // duplicate-position entry.
              if (bIntersects == true && bStartPositionOfLogic == false)
              {
                bIntersects = true;
                //始点整合、かつ横サイズ比較
                Rectangle rcPanel = new Rectangle(symbol.Location, symbol.Size);
                if (rcTarg.IntersectsWith(rcPanel))
                {
                  CustomizableLogicLogCreator logCreator = CustomizableLogicLogCreator._OutputText_Overlaps();
                  CountErrorWarning(logCreator.LogTypes, ref nErrorNum, ref nWarningNum);
                  logicForm.LogWriter(new CustomizableLogicLog(logCreator.Message, logCreator.LogTypes, logCreator.LogLevel,
                      logCreator.Code, canvasControl, symbolControl));
                  bIntersects = false;
                }
              }

              // Either flag becomes false only when an entry has been logged, so this break stops
              // the scan after the first problem.
              if ((bIntersects == false) || (bStartPosition == false))
              {
                //始点、横サイズ比較でエラーが発生していたら以降のチェックはスキップする
                break;
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Lineコネクタシンボルが手繰れるかをチェックする
    /// </summary>
    /// <param name="logicForm">処理対象のカスタマイザブルロジックフォーム</param>
    /// <param name="nErrorNum">エラー数（参照渡し）</param>
    /// <param name="nWarningNum">警告数（参照渡し）</param>
    /// <param name="canvas">Lineコネクタシンボルのキャンバスコントロール</param>
    /// <param name="lineConnector">Lineコネクタシンボル</param>
    public static void CheakLine_NonConnection(CustomizableLogicForm logicForm, ref int nErrorNum, ref int nWarningNum, CustomizableLogicCanvasControl canvas, CustomizableLogicLineConnector lineConnector)
    {
      //Lineコネクタシンボルが手繰れるかをチェック
      if ((lineConnector.Kind == CustomizableLogicLineConnector.Kinds.Input1 ||
          lineConnector.Kind == CustomizableLogicLineConnector.Kinds.Connect5)
          && lineConnector.ConnectInfo == null)
      {
        // Only Input1 and Connect5 line connectors with no ConnectInfo are reported. Other kinds
        // are never reported here, whatever their ConnectInfo.
        CustomizableLogicLogCreator logCreator = CustomizableLogicLogCreator._OutputText_LineUnconnected();
        CountErrorWarning(logCreator.LogTypes, ref nErrorNum, ref nWarningNum);
        logicForm.LogWriter(new CustomizableLogicLog(logCreator.Message, logCreator.LogTypes, logCreator.LogLevel,
            logCreator.Code, canvas, lineConnector));
      }
    }

    /// <summary>
    /// 未使用シンボルコントロールをチェックする
    /// </summary>
    /// <param name="logicForm">処理対象のカスタマイザブルロジックフォーム</param>
    /// <param name="nErrorNum">エラー数（参照渡し）</param>
    /// <param name="nWarningNum">警告数（参照渡し）</param>
    /// <param name="canvas">未使用シンボルコントロールのキャンバスコントロール</param>
    /// <param name="symbol">未使用シンボルコントロール</param>
    public static void CheakSymbol_NotUsedSymbol(CustomizableLogicForm logicForm, ref int nErrorNum, ref int nWarningNum, CustomizableLogicCanvasControl canvas, CustomizableLogicSymbolControl symbol)
    {
      // Reports unconditionally. Deciding that the symbol is unused is the caller's job.
      CustomizableLogicLogCreator logCreator = CustomizableLogicLogCreator._OutputText_NotUsedSymbol(symbol.SymbolName);
      CountErrorWarning(logCreator.LogTypes, ref nErrorNum, ref nWarningNum);
      logicForm.LogWriter(new CustomizableLogicLog(logCreator.Message, logCreator.LogTypes, logCreator.LogLevel,
          logCreator.Code, canvas, symbol));
    }

    /// <summary>
    /// ステップシンボルコントロールのステップNo重複を判定する
    /// </summary>
    /// <param name="logicForm">処理対象のカスタマイザブルロジックフォーム</param>
    /// <param name="nErrorNum">エラー数（参照渡し）</param>
    /// <param name="nWarningNum">警告数（参照渡し）</param>
    public static void CheakSymbol_StepNoDoubling(CustomizableLogicForm logicForm, ref int nErrorNum, ref int nWarningNum)
    {
      // The duplicate count from GetStepNoDoubling goes into the message, and zero or less logs
      // nothing. The entry has no canvas or symbol, so it applies to the whole form.
      int nRepetitionCount = logicForm.TabSymbolList.GetStepNoDoubling();
      if (nRepetitionCount > 0)
      {
        //ステップNoが重複しているため出力不可
        CustomizableLogicLogCreator logCreator = CustomizableLogicLogCreator._OutputText_StepNoRepeats(nRepetitionCount.ToString());
        CountErrorWarning(logCreator.LogTypes, ref nErrorNum, ref nWarningNum);
        logicForm.LogWriter(new CustomizableLogicLog(logCreator.Message, logCreator.LogTypes, logCreator.LogLevel,
            logCreator.Code));
      }
    }

    /// <summary>
    /// ロジックシンボルコントロールの特殊機能コードチェックを行う
    /// </summary>
    /// <param name="logicForm">処理対象のカスタマイザブルロジックフォーム</param>
    /// <param name="nErrorNum">エラー数（参照渡し）</param>
    /// <param name="nWarningNum">警告数（参照渡し）</param>
    /// <param name="canvas">ロジックシンボルコントローのキャンバスコントロール</param>
    /// <param name="symbolControl">ロジックシンボルコントロール</param>
    public static void CheakSymbol_SpecialFuncCode(
        CustomizableLogicForm logicForm, ref int nErrorNum, ref int nWarningNum,
        CustomizableLogicCanvasControl canvas, CustomizableLogicSymbolControl symbolControl)
    {
      // The as cast is used without a null test, so callers must pass a logic control.
      // CustomPropertyType picks which checks run, and unlisted types do nothing.
      CustomizableLogicLogicControl logicControl = symbolControl as CustomizableLogicLogicControl;
      switch (logicControl.Setting.CustomPropertyType)
      {
        case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.Conversion:
          {
            //型変換シンボルが重複して使用されているかをチェック
            if (logicForm.TabSymbolList.IsLogicSpecialConversionDoubling())
            {
              // The duplicate test covers the whole form, so while duplicates exist, each
              // conversion symbol that is checked logs its own entry.
              CustomizableLogicLogCreator logCreator = CustomizableLogicLogCreator._OutputText_SpecialFuncConversionDoubling();
              CountErrorWarning(logCreator.LogTypes, ref nErrorNum, ref nWarningNum);
              logicForm.LogWriter(new CustomizableLogicLog(logCreator.Message, logCreator.LogTypes, logCreator.LogLevel,
                  logCreator.Code, canvas, symbolControl));
            }
          }
          break;
        case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.FunctionCodeRead:
          {
            // Read symbols are parameter-checked only when IsHiddenControl is false; hidden read
            // symbols pass.
            if (logicControl.IsHiddenControl.Equals(false))
            {
              //未使用の特殊機能コードがあるかどうかのチェック(R/W)
              CheakSymbol_SpecialFuncCodeParameter(logicForm, ref nErrorNum, ref nWarningNum, canvas, logicControl);
            }
          }
          break;
        case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.FunctionCodeWrite:
          {
            //未使用の特殊機能コードがあるかどうかのチェック(R/W)
            CheakSymbol_SpecialFuncCodeParameter(logicForm, ref nErrorNum, ref nWarningNum, canvas, logicControl);

            //特殊機能コード(W)が複数使用されているかをチェック
            if (logicForm.TabSymbolList.IsLogicSpecialWriteFuncCodeDoubling(logicControl.SpecialFunctionCode))
            {
              // Besides the parameter check, a write code shared by more than one symbol is an
              // error. It is reported on this symbol with its name and code, and each symbol
              // sharing that code reports it too when checked.
              CustomizableLogicLogCreator logCreator = CustomizableLogicLogCreator._OutputText_SpecialFuncWriteUsedByPlurality(
                  new string[] { symbolControl.SymbolName, logicControl.SpecialFunctionCode });
              CountErrorWarning(logCreator.LogTypes, ref nErrorNum, ref nWarningNum);
              logicForm.LogWriter(new CustomizableLogicLog(logCreator.Message, logCreator.LogTypes, logCreator.LogLevel,
                  logCreator.Code, canvas, (CustomizableLogicSymbolControl)symbolControl));
            }
          }
          break;
        // Switch symbols get only the parameter check.
        case CustomizableLogicStepFunctionChildBlock.CustomPropertyTypes.FunctionCodeSwitch:
          {
            //未使用の特殊機能コードがあるかどうかのチェック(切替え)
            CheakSymbol_SpecialFuncCodeParameter(logicForm, ref nErrorNum, ref nWarningNum, canvas, logicControl);
          }
          break;
        default:
          break;
      }
    }
    
    /// <summary>
    /// 未使用の特殊機能コードがあるかどうかをチェックする
    /// </summary>
    /// <param name="logicForm">処理対象のカスタマイザブルロジックフォーム</param>
    /// <param name="nErrorNum">エラー数（参照渡し）</param>
    /// <param name="nWarningNum">警告数（参照渡し）</param>
    /// <param name="canvas">ロジックシンボルコントローのキャンバスコントロール</param>
    /// <param name="logicControl">ロジックシンボルコントロール</param>
    public static void CheakSymbol_SpecialFuncCodeParameter(CustomizableLogicForm logicForm,
        ref int nErrorNum, ref int nWarningNum,
        CustomizableLogicCanvasControl canvas,
        CustomizableLogicLogicControl logicControl)
    {
      // Any exception from rebuilding the list, the lookup or the logging is swallowed, so such a
      // failure leaves no entry. If it happens after CountErrorWarning, the counter has already
      // been raised.
      try
      {
        // The property list is rebuilt first. A null list leaves canUse false, so the not-used
        // entry is logged; otherwise IsEnabled tests Parameter1 and Parameter2 against the list.
        bool canUse = false;
        logicControl.SetSpecialFunctionCodePropertyList(false);
        if (logicControl.FunctionCodePropertyList != null)
        {
          canUse = logicControl.FunctionCodePropertyList.IsEnabled(logicControl.Parameter1, logicControl.Parameter2);
        }
        if (canUse == false)
        {
          //指定機能コードは実パラメーターリストに登録されていないため未使用メッセージを表示
          CustomizableLogicLogCreator logCreator = CustomizableLogicLogCreator._OutputText_NotUsedFunctionCodeProperty(logicControl);
          CountErrorWarning(logCreator.LogTypes, ref nErrorNum, ref nWarningNum);
          logicForm.LogWriter(new CustomizableLogicLog(logCreator.Message, logCreator.LogTypes, logCreator.LogLevel,
              logCreator.Code, canvas, (CustomizableLogicSymbolControl)logicControl));
        }
      }
      catch
      {
        //例外エラーは無視
      }
    }

    /// <summary>
    /// ステップシンボルコントロールの電流フラックス演算機能使用可能重複チェックを行う
    /// </summary>
    /// <param name="logicForm">処理対象のカスタマイザブルロジックフォーム</param>
    /// <param name="nErrorNum">エラー数（参照渡し）</param>
    /// <param name="nWarningNum">警告数（参照渡し）</param>
    /// <param name="canvas">ロジックシンボルコントローのキャンバスコントロール</param>
    /// <param name="symbolControl">ロジックシンボルコントロール</param>
    public static void CheakSymbol_SymbolMeasureInverseTransformDoubling(CustomizableLogicForm logicForm, ref int nErrorNum, ref int nWarningNum,
        CustomizableLogicCanvasControl canvas, CustomizableLogicSymbolControl symbolControl, string strFunctionCode)
    {
      // The function code and the constant 3 are passed unchanged to IsLogicDoubling, which
      // decides. A hit is reported on this symbol with the inverse-transform message.
      if (logicForm.TabSymbolList.IsLogicDoubling(strFunctionCode, 3))
      {
        CustomizableLogicLogCreator logCreator = CustomizableLogicLogCreator._OutputText_SymbolMeasureInverseTransformDoubling();
        CountErrorWarning(logCreator.LogTypes, ref nErrorNum, ref nWarningNum);
        logicForm.LogWriter(new CustomizableLogicLog(logCreator.Message, logCreator.LogTypes, logCreator.LogLevel,
            logCreator.Code, canvas, symbolControl));
      }
    }

    /// <summary>
    /// ステップシンボルコントロールの電流演算機能使用可能重複チェックを行う
    /// </summary>
    /// <param name="logicForm">処理対象のカスタマイザブルロジックフォーム</param>
    /// <param name="nErrorNum">エラー数（参照渡し）</param>
    /// <param name="nWarningNum">警告数（参照渡し）</param>
    /// <param name="canvas">ロジックシンボルコントローのキャンバスコントロール</param>
    /// <param name="symbolControl">ロジックシンボルコントロール</param>
    public static void CheakSymbol_SymbolMeasureConversionDoubling(CustomizableLogicForm logicForm, ref int nErrorNum, ref int nWarningNum,
        CustomizableLogicCanvasControl canvas, CustomizableLogicSymbolControl symbolControl, string strFunctionCode)
    {
      // Same test and arguments as the inverse-transform check; only the message differs.
      if (logicForm.TabSymbolList.IsLogicDoubling(strFunctionCode, 3))
      {
        CustomizableLogicLogCreator logCreator = CustomizableLogicLogCreator._OutputText_SymbolMeasureConversionDoubling();
        CountErrorWarning(logCreator.LogTypes, ref nErrorNum, ref nWarningNum);
        logicForm.LogWriter(new CustomizableLogicLog(logCreator.Message, logCreator.LogTypes, logCreator.LogLevel,
            logCreator.Code, canvas, symbolControl));
      }
    }

    /// <summary>
    /// 外部入出力信号シンボルが出力側が直接ロジック連結ってないかをチェックする
    /// </summary>
    /// <param name="logicForm">処理対象のカスタマイザブルロジックフォーム</param>
    /// <param name="nErrorNum">エラー数（参照渡し）</param>
    /// <param name="nWarningNum">警告数（参照渡し）</param>
    /// <param name="canvas">T/Sシンボルコントローのキャンバスコントロール</param>
    /// <param name="symbol">シンボルコントロール</param>
    public static void CheakSymbol_InOutNoLogicSymbol(CustomizableLogicForm logicForm, ref int nErrorNum, ref int nWarningNum,
        CustomizableLogicCanvasControl canvas, CustomizableLogicSymbolControl symbol)
    {
      // Symbols that are not terminals return at once. For a terminal, each connected entry of
      // InList is traced with false as the first argument.
      CustomizableLogicInOutControl inOutSymbol = null;
      //Terminalシンボルの入力チェック
      if ((symbol is CustomizableLogicInOutControl) && (symbol as CustomizableLogicInOutControl is CustomizableLogicInOutControl))
      {
        inOutSymbol = symbol as CustomizableLogicInOutControl;
      }
      else
      {
        return;
      }

      foreach (CustomizableLogicConnectInfo connect in inOutSymbol.InList)
      {
        if (connect.LineConnector != null)
        {
          CustomizableLogicSymbolControl symbolTracker = null;

          //Lineコネクタを手繰ってたどり着いたシンボルがあるかどうかを記録
          CustomizableLogicSymbolConnectList lstSymbolConnect = connect.GetReferenceConnectInfoList((bool)false, logicForm, ref symbolTracker);

          //Lineコネクタを手繰ってたどり着いたシンボルが開始点と同じシンボルの場合はループエラー
          if (symbolTracker != null)
          {
            // Loop handling follows the connection check, except that the symbol-loop message is
            // always used, even when the symbol reached is a logic control.
            CustomizableLogicCanvasControl loopCanvas = logicForm.TabSymbolList.GetCanvasBySymbol(symbolTracker) ?? canvas;
            CustomizableLogicLogCreator logCreator = CustomizableLogicLogCreator._OutputText_SameSymbolLoop();
            CountErrorWarning(logCreator.LogTypes, ref nErrorNum, ref nWarningNum);
            logicForm.LogWriter(new CustomizableLogicLog(logCreator.Message, logCreator.LogTypes, logCreator.LogLevel,
                logCreator.Code, loopCanvas, symbolTracker));
          }

          if (lstSymbolConnect != null)
          {
            // Each target is sorted by kind. Logic controls pass with a trace. Terminals are an
            // error reported on the source terminal. Any other kind gets only an NG trace, with no
            // counter change.
            foreach (CustomizableLogicSymbolConnect symbolConnect in lstSymbolConnect.SymbolConnectList)
            {
              if(symbolConnect.SymbolControl is CustomizableLogicLogicControl)
              {
                // Reaching a logic control is the accepted case, so only a trace is written.
                logicForm.LogWriterDebug("Connect InOutNoLogicSymbol : OK (OutTerminal:" + symbol.SymbolName + "-> LogicSymbol:" + symbolConnect.SymbolControl.SymbolName + ")", 1);
              }
              else if (symbolConnect.SymbolControl is CustomizableLogicInOutControl)
              {
                logicForm.LogWriterDebug("Connect InOutNoLogicSymbol : NG (OutTerminal:" + symbol.SymbolName + "-> InTerminal:" + symbolConnect.SymbolControl.SymbolName + ")", 1);
                //端子出力→端子入力。エラー
                CustomizableLogicLogCreator logCreator = CustomizableLogicLogCreator._OutputText_InOutNoLogicSymbol();
                CountErrorWarning(logCreator.LogTypes, ref nErrorNum, ref nWarningNum);
                logicForm.LogWriter(new CustomizableLogicLog(logCreator.Message, logCreator.LogTypes, logCreator.LogLevel,
                    logCreator.Code, canvas, symbol));
              }
              else
              {
                logicForm.LogWriterDebug("Connect InOutNoLogicSymbol : NG (OutTerminal:" + symbol.SymbolName + "-> ???:" + symbolConnect.SymbolControl.SymbolName + ")", 1);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// T/Sシンボルコントロールのカスタム信号重複チェックを行う
    /// </summary>
    /// <param name="logicForm">処理対象のカスタマイザブルロジックフォーム</param>
    /// <param name="nErrorNum">エラー数（参照渡し）</param>
    /// <param name="nWarningNum">警告数（参照渡し）</param>
    /// <param name="canvas">T/Sシンボルコントローのキャンバスコントロール</param>
    /// <param name="symbol">シンボルコントロール</param>
    /// <param name="usedDigitalList">使用済みデジタルカスタム信号リスト</param>
    /// <param name="usedAnalogList">使用済みアナログカスタム信号リスト</param>
    public static void CheckSymbol_CstmSignalDuplicate(CustomizableLogicForm logicForm, ref int nErrorNum, ref int nWarningNum,
        CustomizableLogicCanvasControl canvas, CustomizableLogicSymbolControl symbol,
        List<int> usedDigitalList, List<int> usedAnalogList)
    {
      // Both lists belong to the caller and grow across calls. The first terminal using an index
      // passes, and every later terminal with the same index is reported.
      CustomizableLogicInOutControl inOutSymbol = null;
      //カスタム信号使用Terminalシンボルの多重使用チェック
      if ((symbol is CustomizableLogicInOutControl) && (symbol as CustomizableLogicInOutControl is CustomizableLogicInOutControl))
      {
        inOutSymbol = symbol as CustomizableLogicInOutControl;
      }
      else
      {
        return;
      }

      // A terminal with both indexes set is checked against both lists. Example: A and B both have
      // DigitalOutIndex 3; A finds no 3 and adds it, then B finds 3, logs the duplicate named by
      // KisyuIni.DigitalList[3].Key, and adds 3 again.
      if (inOutSymbol.DigitalOutIndex >= 0)
      {
        //デジタルカスタム信号チェック
        var usedIni = usedDigitalList.Contains(inOutSymbol.DigitalOutIndex);
        if (usedIni)
        {
          CustomizableLogicLogCreator logCreator = CustomizableLogicLogCreator._OutputText_DuplicateOutputSelection(
              new string[] { inOutSymbol.KisyuIni.DigitalList[inOutSymbol.DigitalOutIndex].Key });
          CountErrorWarning(logCreator.LogTypes, ref nErrorNum, ref nWarningNum);
          logicForm.LogWriter(new CustomizableLogicLog(logCreator.Message, logCreator.LogTypes, logCreator.LogLevel,
              logCreator.Code, canvas, symbol));
        }
        // Added even after a duplicate, so the list can hold repeats; Contains gives the same
        // results either way.
        usedDigitalList.Add(inOutSymbol.DigitalOutIndex);
      }

      // Analog indexes use their own list, so a digital 3 and an analog 3 never clash.
      if (inOutSymbol.AnalogOutIndex >= 0)
      {
        //アナログカスタム信号チェック
        var usedIni = usedAnalogList.Contains(inOutSymbol.AnalogOutIndex);
        if (usedIni)
        {
          CustomizableLogicLogCreator logCreator = CustomizableLogicLogCreator._OutputText_DuplicateOutputSelection(
              new string[] { inOutSymbol.KisyuIni.AnalogList[inOutSymbol.AnalogOutIndex].Key });
          CountErrorWarning(logCreator.LogTypes, ref nErrorNum, ref nWarningNum);
          logicForm.LogWriter(new CustomizableLogicLog(logCreator.Message, logCreator.LogTypes, logCreator.LogLevel,
              logCreator.Code, canvas, symbol));
        }
        usedAnalogList.Add(inOutSymbol.AnalogOutIndex);
      }
    }

    /// <summary>
    /// T/Sシンボルコントロールの入力、または出力設定チェックを行う
    /// </summary>
    /// <param name="logicForm">処理対象のカスタマイザブルロジックフォーム</param>
    /// <param name="nErrorNum">エラー数（参照渡し）</param>
    /// <param name="nWarningNum">警告数（参照渡し）</param>
    /// <param name="canvas">T/Sシンボルコントローのキャンバスコントロール</param>
    /// <param name="symbol">シンボルコントロール</param>
    public static bool CheakSymbol_SignalSelect(CustomizableLogicForm logicForm, ref int nErrorNum, ref int nWarningNum,
        CustomizableLogicCanvasControl canvas, CustomizableLogicSymbolControl symbol)
    {
      // Returns false only when an entry was logged. An unselected terminal (IsSetting false) is
      // reported only when its InOutType is In or Out; any other type leaves the label empty, logs
      // nothing and returns true.
      bool bResult = true;

      //Terminalシンボルの入出力属性チェック
      CustomizableLogicInOutControl inOutSymbol = symbol as CustomizableLogicInOutControl;
      if (inOutSymbol != null && !inOutSymbol.IsSetting)
      {
        string strInOut = "";
        switch (inOutSymbol.InOutType)
        {
          case CustomizableLogicDef.InOutTypes.In:
            strInOut = CustomizableLogicResources.Assign_InputSignal;
            break;
          case CustomizableLogicDef.InOutTypes.Out:
            strInOut = CustomizableLogicResources.Assign_OutputSignal;
            break;
        }

        //未設定なのでエラー
        if (strInOut != "")
        {
          // The message names the required direction: Assign_InputSignal for In terminals,
          // Assign_OutputSignal for Out terminals.
          CustomizableLogicLogCreator logCreator = CustomizableLogicLogCreator._OutputText_OutputNotSelect(strInOut);
          CountErrorWarning(logCreator.LogTypes, ref nErrorNum, ref nWarningNum);
          logicForm.LogWriter(new CustomizableLogicLog(logCreator.Message, logCreator.LogTypes, logCreator.LogLevel,
              logCreator.Code, canvas, symbol));
          bResult = false;
        }
      }
      // The trace is written on every call, including after a failure.
      string resultText = bResult ? "OK" : "NG";
      logicForm.LogWriterDebug("InOut signal selected : " + resultText
        + " : InOut [" + inOutSymbol.SymbolName
        + " " + inOutSymbol.GetSelectedSignalNormalOpenText() + "] ", 1);

      return bResult;
    }

    /// <summary>
    /// T/Sシンボルコントロールの未使用チェックを行う
    /// </summary>
    /// <param name="logicForm">処理対象のカスタマイザブルロジックフォーム</param>
    /// <param name="nErrorNum">エラー数（参照渡し）</param>
    /// <param name="nWarningNum">警告数（参照渡し）</param>
    /// <param name="canvas">T/Sシンボルコントローのキャンバスコントロール</param>
    /// <param name="symbol">シンボルコントロール</param>
    /// <param name="strText">外部入出力テキスト</param>
    public static void CheakSymbol_NotUsedInOut(CustomizableLogicForm logicForm, ref int nErrorNum, ref int nWarningNum,
        CustomizableLogicCanvasControl canvas, CustomizableLogicSymbolControl symbol, string strText)
    {
      // Unconditional. The caller decides that the terminal cannot be used and supplies the signal
      // text.
      CustomizableLogicLogCreator logCreator = CustomizableLogicLogCreator._OutputText_NotUsedInOut(strText);
      CountErrorWarning(logCreator.LogTypes, ref nErrorNum, ref nWarningNum);
      logicForm.LogWriter(new CustomizableLogicLog(logCreator.Message, logCreator.LogTypes, logCreator.LogLevel,
          logCreator.Code, canvas, symbol));
    }

    /// <summary>
    /// カスタムファンクションブロック内外のI/F重複チェックを行う
    /// </summary>
    /// <param name="logicForm">処理対象のカスタマイザブルロジックフォーム</param>
    /// <param name="nErrorNum">エラー数（参照渡し）</param>
    /// <param name="nWarningNum">警告数（参照渡し）</param>
    /// <param name="canvas">ファンクションブロックのキャンバスコントロール</param>
    /// <param name="symbol">T/Sシンボル（Link/State）コントロール</param>
    /// <param name="tabPage">カスタムファンクションブロックのタブページ</param>
    public static void CheakSymbol_InOutFb_PluralExistence(CustomizableLogicForm logicForm, ref int nErrorNum, ref int nWarningNum,
        CustomizableLogicCanvasControl canvas, CustomizableLogicSymbolControl symbol, CustomizableLogicTabPage tabPage)
    {
      // Counts terminals with this detail type and FbInOutNo, passing tabPage to the count. A
      // count above 1 is reported only for FbIn and FbOut; other types get just the trace.
      // Example: two FbIn terminals numbered 2 give nCount 2 and a message with the input label
      // and "2".
      CustomizableLogicLogCreator logCreator = null;
      if ((symbol is CustomizableLogicInOutControl) && (symbol as CustomizableLogicInOutControl is CustomizableLogicInOutControl))
      {
        CustomizableLogicInOutControl inOutSymbol = symbol as CustomizableLogicInOutControl;
        int nCount = logicForm.TabSymbolList.GetTargetInOutFbCount(inOutSymbol.SymbolDetailType, inOutSymbol.FbInOutNo, tabPage);

        // 検索対象が２つ以上ある場合はエラー
        if (1 < nCount)
        {
          // strInOut[0] holds the side label set in each case, and strInOut[1] holds the shared
          // number.
          string[] strInOut = new string[2];
          strInOut[1] = inOutSymbol.FbInOutNo.ToString();

          switch (inOutSymbol.SymbolDetailType)
          {
            case CustomizableLogicInOutControl.SymbolDetailTypes.FbIn:
              strInOut[0] = CustomizableLogicResources.Output_Input;
              logCreator = CustomizableLogicLogCreator._OutputText_FBInOutNotDoubling(strInOut);
              break;
            case CustomizableLogicInOutControl.SymbolDetailTypes.FbOut:
              strInOut[0] = CustomizableLogicResources.Output_Output;
              logCreator = CustomizableLogicLogCreator._OutputText_FBInOutNotDoubling(strInOut);
              break;
          }

          if (logCreator != null)
          {
            CountErrorWarning(logCreator.LogTypes, ref nErrorNum, ref nWarningNum);
            logicForm.LogWriter(new CustomizableLogicLog(logCreator.Message, logCreator.LogTypes, logCreator.LogLevel,
                logCreator.Code, canvas, symbol));
          }
        }
        // The trace is written whether or not an entry was logged.
        logicForm.LogWriterDebug("InOutFbLink_PluralExistence : Count" + nCount.ToString()
            + " (Type:" + inOutSymbol.SymbolDetailType.ToString() + " , No.:" + inOutSymbol.FbInOutNo.ToString()
            + " , TabPage:" + tabPage.LogOutputText + ")", 1);
      }
    }

    /// <summary>
    /// カスタムファンクションブロック内外の入力／出力Noの範囲チェックを行う
    /// </summary>
    /// <param name="logicForm">処理対象のカスタマイザブルロジックフォーム</param>
    /// <param name="nErrorNum">エラー数（参照渡し）</param>
    /// <param name="nWarningNum">警告数（参照渡し）</param>
    /// <param name="canvas">シンボルコントロールのキャンバスコントロール</param>
    /// <param name="symbol">シンボルコントロール</param>
    public static void CheakSymbol_OutputFbNoRange(CustomizableLogicForm logicForm, ref int nErrorNum, ref int nWarningNum, CustomizableLogicCanvasControl canvas, CustomizableLogicSymbolControl symbol)
    {
      // Only FbIn and FbOut terminals are range-checked, against the counts of the function block
      // that owns the terminal's tab. The accepted range is 0 up to the count, inclusive.
      CustomizableLogicLogCreator logCreator = null;
      if ((symbol is CustomizableLogicInOutControl) && (symbol as CustomizableLogicInOutControl is CustomizableLogicInOutControl))
      {
        CustomizableLogicInOutControl inOutSymbol = symbol as CustomizableLogicInOutControl;
        int limitMin = 0;
        int limitMax = 0;
        int seachNo = inOutSymbol.FbInOutNo;
        string inOutType = string.Empty;

        // ファンクションブロックに接続されている場合はファンクションブロックの入出力数を基準に探す
        if (inOutSymbol.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.FbIn
          || inOutSymbol.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.FbOut)
        {
          // When the tab or FB lookup returns null, the check ends with a debug trace only, and no
          // counter changes.
          CustomizableLogicTabPage tabPage = logicForm.TabSymbolList.GetTabpageBySymbol(inOutSymbol);
          if (tabPage != null)
          {
            CustomizableLogicFunctionBlockControl fbSymbol = logicForm.TabSymbolList.GetFBSymbolByTabpage(tabPage);
            if (fbSymbol != null)
            {
              switch (inOutSymbol.SymbolDetailType)
              {
                case CustomizableLogicInOutControl.SymbolDetailTypes.FbIn:
                  limitMin = 0;
                  limitMax = fbSymbol.FunctionBlockInCount;
                  inOutType = CustomizableLogicResources.Output_Input;
                  break;
                case CustomizableLogicInOutControl.SymbolDetailTypes.FbOut:
                  limitMin = 0;
                  limitMax = fbSymbol.FunctionBlockOutCount;
                  inOutType = CustomizableLogicResources.Output_Output;
                  break;
              }

              // Example: with FunctionBlockInCount 3, FbInOutNo 4 fails (3 < 4) and reports "4"
              // with limit "3"; 0 and 3 pass; -1 fails.
              if (seachNo < limitMin || limitMax < seachNo)
              {
                logicForm.LogWriterDebug("Relation Search NG |[FB]" + fbSymbol.SymbolName + inOutType + ":" + seachNo.ToString(), 1);
                logCreator = CustomizableLogicLogCreator._OutputText_OutputFbNoRange(
                        new string[] { inOutType, seachNo.ToString(), limitMax.ToString() });
                CountErrorWarning(logCreator.LogTypes, ref nErrorNum, ref nWarningNum);
                logicForm.LogWriter(new CustomizableLogicLog(logCreator.Message, logCreator.LogTypes, logCreator.LogLevel,
                        logCreator.Code, canvas, symbol));
              }
              else
              {
                logicForm.LogWriterDebug("Relation Search OK  |[FB]" + inOutType + ":" + seachNo.ToString(), 1);
              }
            }
            else
            {
              logicForm.LogWriterDebug("OutputFbNoRange NG NotFoundFBControl", 1);
            }
          }
          else
          {
            logicForm.LogWriterDebug("OutputFbNoRange NG NotFoundTabPage", 1);
          }
        }
      }
    }

    /// <summary>
    /// 入出力番号範囲チェックを行う
    /// </summary>
    /// <param name="logicForm">処理対象のカスタマイザブルロジックフォーム</param>
    /// <param name="nErrorNum">エラー数（参照渡し）</param>
    /// <param name="nWarningNum">警告数（参照渡し）</param>
    public static void CheakSymbol_OutputNo(CustomizableLogicForm logicForm, ref int nErrorNum, ref int nWarningNum)
    {
      //Terminalシンボルの出力Noチェック
      int nKihonMaxKeyTerm = logicForm.KisyuIni.OutputFunctionCodeGroup.MaxTerms;
      // It is an error when either the number of output terminals or the highest output number is
      // above MaxTerms of the model's output function-code group; equal values pass. Example:
      // MaxTerms 8 with 5 outputs but a highest number of 9 fails the second test. The entry
      // applies to the whole form.
      if ((logicForm.TabSymbolList.GetOutCount() > nKihonMaxKeyTerm) ||
          (logicForm.TabSymbolList.GetMaxOutNo() > nKihonMaxKeyTerm))
      {
        CustomizableLogicLogCreator logCreator = CustomizableLogicLogCreator._OutputText_OutputNotRange(nKihonMaxKeyTerm.ToString());
        CountErrorWarning(logCreator.LogTypes, ref nErrorNum, ref nWarningNum);
        logicForm.LogWriter(new CustomizableLogicLog(logCreator.Message, logCreator.LogTypes, logCreator.LogLevel,
            logCreator.Code));
      }
    }
    /// <summary>
    /// T/Sリンクペアが正しいかどうかをチェックする
    /// </summary>
    /// <param name="logicForm">処理対象のカスタマイザブルロジックフォーム</param>
    /// <param name="nErrorNum">エラー数（参照渡し）</param>
    /// <param name="nWarningNum">警告数（参照渡し）</param>
    /// <param name="canvas">ファンクションブロックのキャンバスコントロール</param>
    /// <param name="symbol">シンボルコントロール</param>
    public static void CheakSymbol_InOutLinkPairSearch(CustomizableLogicForm logicForm, ref int nErrorNum, ref int nWarningNum, CustomizableLogicCanvasControl canvas, CustomizableLogicSymbolControl symbol)
    {
      // Each link terminal looks for a partner of the opposite direction with the same ConnectNo.
      // Program links use the lookup without a canvas, and FB links pass canvas. Only a missing
      // partner produces an entry, which is logged once at the end on this symbol.
      CustomizableLogicInOutControl inOutCurrentSymbol = null;
      List<CustomizableLogicInOutControl> hitSymbolList = null;
      CustomizableLogicLogCreator logCreator = null;
      string symbolTypeText = string.Empty;

      if ((symbol is CustomizableLogicInOutControl) && (symbol as CustomizableLogicInOutControl is CustomizableLogicInOutControl))
      {
        inOutCurrentSymbol = symbol as CustomizableLogicInOutControl;

        // T/Sプログラム入力の場合は、T/Sプログラムの出力が存在するかどうかを検索する
        if (inOutCurrentSymbol.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.LinkProgramIn)
        {
          symbolTypeText = "In";
          // ConnectNo is the pairing key here; FbInOutNo takes no part in matching.
          hitSymbolList = logicForm.TabSymbolList.GetInOutSymbolList(CustomizableLogicInOutControl.SymbolDetailTypes.LinkProgramOut, inOutCurrentSymbol.ConnectNo);
          if (hitSymbolList.Count < 1)
          {
            logCreator = CustomizableLogicLogCreator._OutputText_InOutPGLink_NotPairOutput(inOutCurrentSymbol.ConnectNo.ToString());
          } 
        }
        // T/Sプログラム出力の場合は、T/Sプログラムの入力が存在するかどうかを検索する
        else if (inOutCurrentSymbol.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.LinkProgramOut)
        {
          symbolTypeText = "Out";
          hitSymbolList = logicForm.TabSymbolList.GetInOutSymbolList(CustomizableLogicInOutControl.SymbolDetailTypes.LinkProgramIn, inOutCurrentSymbol.ConnectNo);
          if (hitSymbolList.Count < 1)
          {
            logCreator = CustomizableLogicLogCreator._OutputText_InOutPGLink_NotPairInput(inOutCurrentSymbol.ConnectNo.ToString());
          }
        }
        // T/Sファンクションブロック入力の場合は、T/Sファンクションブロックの出力が存在するかどうかを検索する
        else if (inOutCurrentSymbol.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.LinkFbIn)
        {
          symbolTypeText = "In";
          hitSymbolList = logicForm.TabSymbolList.GetInOutSymbolList(CustomizableLogicInOutControl.SymbolDetailTypes.LinkFbOut, inOutCurrentSymbol.ConnectNo, canvas);
          if (hitSymbolList.Count < 1)
          {
            logCreator = CustomizableLogicLogCreator._OutputText_InOutFBLink_NotPairInput(inOutCurrentSymbol.ConnectNo.ToString());
          }
        }
        // T/Sファンクションブロック出力の場合は、T/Sファンクションブロックの入力が存在するかどうかを検索する
        else if (inOutCurrentSymbol.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.LinkFbOut)
        {
          symbolTypeText = "Out";
          hitSymbolList = logicForm.TabSymbolList.GetInOutSymbolList(CustomizableLogicInOutControl.SymbolDetailTypes.LinkFbIn, inOutCurrentSymbol.ConnectNo, canvas);
          if (hitSymbolList.Count < 1)
          {
            logCreator = CustomizableLogicLogCreator._OutputText_InOutFBLink_NotPairOutput(inOutCurrentSymbol.ConnectNo.ToString());
          }
        }
      }

      // Traces only: a missing or empty list gives NG, and otherwise one line is written per
      // partner found. When the current type is FbOut or LinkProgramOut, each of those lines is
      // marked as duplication. None of this changes the counters.
      if (inOutCurrentSymbol != null)
      {
        // Terminals that are not link types leave the list null and end here with an NG trace but
        // no entry.
        if (hitSymbolList == null || hitSymbolList.Count == 0)
        {
          logicForm.LogWriterDebug("InOutLink_PairSearch : NG : SearchTarget(" + inOutCurrentSymbol.SymbolName + symbolTypeText + inOutCurrentSymbol.ConnectNo.ToString() + ")", 1);
        }
        else
        {
          string strResult = string.Empty;
          for (int i = 0; hitSymbolList != null && i < hitSymbolList.Count; i++)
          {
            strResult = "OK";

            if (inOutCurrentSymbol.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.FbOut
              || inOutCurrentSymbol.SymbolDetailType == CustomizableLogicInOutControl.SymbolDetailTypes.LinkProgramOut)
            {
              strResult = "NG (Duplication)";
            }

            logicForm.LogWriterDebug("InOutLink_PairSearch :" + strResult + " SearchTarget(" + inOutCurrentSymbol.SymbolName + symbolTypeText + inOutCurrentSymbol.ConnectNo.ToString() + ")", 1);
          }
        }
      }
      else
      {
        logicForm.LogWriterDebug("InOutLink_PairSearch :NG SearchTarget(null)", 1);
      }

      if (logCreator != null)
      {
        CountErrorWarning(logCreator.LogTypes, ref nErrorNum, ref nWarningNum);
        logicForm.LogWriter(new CustomizableLogicLog(logCreator.Message, logCreator.LogTypes, logCreator.LogLevel,
            logCreator.Code, canvas, symbol));
      }
    }

    /// <summary>
    /// T/Sリンク系重複チェックを行う
    /// </summary>
    /// <param name="logicForm">処理対象のカスタマイザブルロジックフォーム</param>
    /// <param name="nErrorNum">エラー数（参照渡し）</param>
    /// <param name="nWarningNum">警告数（参照渡し）</param>
    /// <param name="canvas">ファンクションブロックのキャンバスコントロール</param>
    /// <param name="symbol">シンボルコントロール</param>
    /// <param name="tabPage">カスタムファンクションブロックのタブページ</param>
    public static void CheakSymbol_InOutLink_PluralExistence(CustomizableLogicForm logicForm, ref int nErrorNum, ref int nWarningNum, CustomizableLogicCanvasControl canvas, CustomizableLogicSymbolControl symbol, CustomizableLogicTabPage tabPage)
    {
      // Counts links with this detail type and ConnectNo, passing tabPage to the count. Only
      // output links are reported when a number is shared (count above 1); input links may share a
      // number without an entry. Example: two LinkFbOut terminals with ConnectNo 5 give the
      // FB-link doubling message with "5".
      CustomizableLogicLogCreator logCreator = null;
      if ((symbol is CustomizableLogicInOutControl) && (symbol as CustomizableLogicInOutControl is CustomizableLogicInOutControl))
      {
        CustomizableLogicInOutControl inOutSymbol = symbol as CustomizableLogicInOutControl;
        int linkCount = logicForm.TabSymbolList.GetTargetInOutLinkCount(inOutSymbol.SymbolDetailType, inOutSymbol.ConnectNo, tabPage);

        // 検索対象が２つ以上ある場合はエラー
        if (1 < linkCount)
        {
          switch (inOutSymbol.SymbolDetailType)
          {
            case CustomizableLogicInOutControl.SymbolDetailTypes.LinkProgramOut:
              logCreator = CustomizableLogicLogCreator._OutputText_InOutPGLink_DoublingOutput(inOutSymbol.ConnectNo.ToString());
              break;
            case CustomizableLogicInOutControl.SymbolDetailTypes.LinkFbOut:
              logCreator = CustomizableLogicLogCreator._OutputText_InOutFBLink_DoublingOutput(inOutSymbol.ConnectNo.ToString());
              break;
          }

          if (logCreator != null)
          {
            CountErrorWarning(logCreator.LogTypes, ref nErrorNum, ref nWarningNum);
            logicForm.LogWriter(new CustomizableLogicLog(logCreator.Message, logCreator.LogTypes, logCreator.LogLevel,
                logCreator.Code, canvas, symbol));
          }
        }
        
        // tabPage may be null. The count call receives it unchanged, and only the trace text
        // differs.
        if (tabPage != null)
        {
          logicForm.LogWriterDebug("InOutLink_PluralExistence : Count" + linkCount.ToString()
            + " (Type:" + inOutSymbol.SymbolDetailType.ToString() + " , No.:" + inOutSymbol.FbInOutNo.ToString()
            + " , TabPage:" + tabPage.LogOutputText + ")", 1);
        }
        else
        {
          logicForm.LogWriterDebug("InOutLink_PluralExistence : Count" + linkCount.ToString()
            + " (Type:" + inOutSymbol.SymbolDetailType.ToString() + " , No.:" + inOutSymbol.FbInOutNo.ToString()
            + ")", 1);
        }
      }
    }

    /// <summary>
    /// T/S入出力リンクNo範囲チェックを行う
    /// </summary>
    /// <param name="logicForm">処理対象のカスタマイザブルロジックフォーム</param>
    /// <param name="nErrorNum">エラー数（参照渡し）</param>
    /// <param name="nWarningNum">警告数（参照渡し）</param>
    /// <param name="canvas">ファンクションブロックのキャンバスコントロール</param>
    /// <param name="symbol">シンボルコントロール</param>
    public static void CheakSymbol_InOutLink_NotRange(CustomizableLogicForm logicForm, ref int nErrorNum, ref int nWarningNum, CustomizableLogicCanvasControl canvas, CustomizableLogicSymbolControl symbol)
    {
    }

    /// <summary>
    /// T/S入力プログラムリンク未追加チェックを行う
    /// </summary>
    /// <param name="logicForm">処理対象のカスタマイザブルロジックフォーム</param>
    /// <param name="nErrorNum">エラー数（参照渡し）</param>
    /// <param name="nWarningNum">警告数（参照渡し）</param>
    /// <param name="canvas">ファンクションブロックのキャンバスコントロール</param>
    /// <param name="symbol">シンボルコントロール</param>
    public static void CheakTab_ProgramLinkNotAdd(CustomizableLogicForm logicForm, ref int nErrorNum, ref int nWarningNum, CustomizableLogicCanvasControl canvas, CustomizableLogicSymbolControl symbol)
    {
      // Unconditional. This method and the two below only emit their message; deciding when to
      // call them is the caller's job.
      CustomizableLogicLogCreator logCreator = CustomizableLogicLogCreator._OutputText_InOutPGLink_NotAdd();
      CountErrorWarning(logCreator.LogTypes, ref nErrorNum, ref nWarningNum);
      logicForm.LogWriter(new CustomizableLogicLog(logCreator.Message, logCreator.LogTypes, logCreator.LogLevel,
          logCreator.Code, canvas, symbol));
    }

    /// <summary>
    /// T/Sファンクションブロックリンク未追加チェックを行う
    /// </summary>
    /// <param name="logicForm">処理対象のカスタマイザブルロジックフォーム</param>
    /// <param name="nErrorNum">エラー数（参照渡し）</param>
    /// <param name="nWarningNum">警告数（参照渡し）</param>
    /// <param name="canvas">ファンクションブロックのキャンバスコントロール</param>
    /// <param name="symbol">シンボルコントロール</param>
    public static void CheakTab_FBLinkNotAdd(CustomizableLogicForm logicForm, ref int nErrorNum, ref int nWarningNum, CustomizableLogicCanvasControl canvas, CustomizableLogicSymbolControl symbol)
    {
      // Unconditional, like the program-link version, with the FB-link message.
      CustomizableLogicLogCreator logCreator = CustomizableLogicLogCreator._OutputText_InOutFBLink_NotAdd();
      CountErrorWarning(logCreator.LogTypes, ref nErrorNum, ref nWarningNum);
      logicForm.LogWriter(new CustomizableLogicLog(logCreator.Message, logCreator.LogTypes, logCreator.LogLevel,
          logCreator.Code, canvas, symbol));
    }

    /// <summary>
    /// T/Sファンクションブロック入出力未追加チェックを行う
    /// </summary>
    /// <param name="logicForm">処理対象のカスタマイザブルロジックフォーム</param>
    /// <param name="nErrorNum">エラー数（参照渡し）</param>
    /// <param name="nWarningNum">警告数（参照渡し）</param>
    /// <param name="canvas">ファンクションブロックのキャンバスコントロール</param>
    /// <param name="symbol">シンボルコントロール</param>
    public static void CheakTab_FBInOutNotAdd(CustomizableLogicForm logicForm, ref int nErrorNum, ref int nWarningNum, CustomizableLogicCanvasControl canvas, CustomizableLogicSymbolControl symbol)
    {
      // Unconditional, with the FB input/output message.
      CustomizableLogicLogCreator logCreator = CustomizableLogicLogCreator._OutputText_FBInOutNotAdd();
      CountErrorWarning(logCreator.LogTypes, ref nErrorNum, ref nWarningNum);
      logicForm.LogWriter(new CustomizableLogicLog(logCreator.Message, logCreator.LogTypes, logCreator.LogLevel,
          logCreator.Code, canvas, symbol));
    }

    /// <summary>
    /// 未接続コネクタが「K A0=0ロジック」の０入力かどうかを判定する
    /// </summary>
    /// <param name="connectInfo">手繰る前のコネクタ情報</param>
    /// <returns>true:K A0=0ロジックが未接続、false:K A0=0ロジック以外が未接続</returns>
    public static bool IsUnconnectedKA0(CustomizableLogicConnectInfo connectInfo)
    {
        // All conditions must hold: an input connector at index 0 with no line, whose parent is a
        // logic control with a Setting, CustomType UnconnectedKA0 and Parameter1 equal to 0. Any
        // other parent, including symbols that are not logic controls, gives false.
        bool bResult = false;
        if (connectInfo.Type == CustomizableLogicConnectInfo.Types.In &&
            connectInfo.Index == 0 &&
            connectInfo.LineConnector == null)
        {
            CustomizableLogicLogicControl logic = connectInfo.ParentSymbol as CustomizableLogicLogicControl;
            if (logic != null && logic.Setting != null &&
                logic.CustomType == CustomizableLogicLogicControl.CustomTypes.UnconnectedKA0 &&
                logic.Parameter1 == 0)
            {
                bResult = true;
            }
        }
        return bResult;
    }

    /// <summary>
    /// 未接続コネクタが「K A!=0ロジック」の２入力かどうかを判定する
    /// </summary>
    /// <param name="connectInfo">手繰る前のコネクタ情報</param>
    /// <returns>true:K A!=0ロジックが未接続、false:K A!=0ロジック以外が未接続</returns>
    public static bool IsUnconnectedKANot0(CustomizableLogicConnectInfo connectInfo)
    {
        // Same shape as IsUnconnectedKA0, but for index 2 of an Input3StepNo logic, and Parameter1
        // must be nonzero after conversion to ushort. Example: unconnected input 2 with Parameter1
        // 5 gives true; with 0 it gives false, and the connector falls through to the generic
        // unconnected report.
        bool bResult = false;
        // コネクタの未接続が可能なロジックコントローラのコネクタが到達しているかを調査する
        if (connectInfo.Type == CustomizableLogicConnectInfo.Types.In &&
            connectInfo.Index == 2 &&
            connectInfo.LineConnector == null)
        {
            CustomizableLogicLogicControl logic = connectInfo.ParentSymbol as CustomizableLogicLogicControl;
            if (logic != null && logic.Setting != null &&
                logic.CustomType == CustomizableLogicLogicControl.CustomTypes.Input3StepNo &&
                (ushort)logic.Parameter1 != 0)
            {
                bResult = true;
            }
        }
        return bResult;
    }

    /// <summary>
    /// 未接続コネクタが「存在しないT/Sエラーチェック不要なロジック」の出力コネクタかどうかを判定する
    /// </summary>
    /// <param name="conn">手繰る前のコネクタ情報</param>
    /// <returns>true:出力チェック不要ロジックが未接続、false:ロジック以外が未接続</returns>
    public static bool IsOutputNoneConnectType(CustomizableLogicConnectInfo conn)
    {
      // Input connectors and connected outputs always give false. For an unconnected output of a
      // logic control with a Setting, the result is Setting.IsOutputCheckNone.
      bool bResult = false;
      if (conn.Type == CustomizableLogicConnectInfo.Types.Out && conn.LineConnector == null)
      {
        CustomizableLogicLogicControl logic = conn.ParentSymbol as CustomizableLogicLogicControl;
        if (logic != null && logic.Setting != null)
        {
          bResult = logic.Setting.IsOutputCheckNone;
        }
      }

      return bResult;
    }

    /// <summary>
    /// ステップ入力コネクタが「ステップ入力コネクタ」かどうかを判定する
    /// </summary>
    /// <param name="connectInfo">手繰る前のコネクタ情報</param>
    /// <returns>true:ステップ入力コネクタが未接続、false:ステップ入力コネクタ以外が未接続</returns>
    public static bool IsStepSymbolConnector(CustomizableLogicConnectInfo connectInfo)
    {
        // Unlike IsUnconnectedKANot0, neither the line nor Parameter1 matters: any index-2 input
        // of an Input3StepNo logic qualifies.
        bool bResult = false;
        // コネクタの未接続が可能なロジックコントローラのコネクタが到達しているかを調査する
        // ステップ入力コネクタは、接続データが、0:OFF, 1:ONもの接続データがあるが切り離して検査する
        if (connectInfo.Type == CustomizableLogicConnectInfo.Types.In && connectInfo.Index == 2)
        {
            CustomizableLogicLogicControl logic = connectInfo.ParentSymbol as CustomizableLogicLogicControl;
            if (logic != null && logic.Setting != null && logic.CustomType == CustomizableLogicLogicControl.CustomTypes.Input3StepNo)
            {
                bResult = true;
            }
        }
      return bResult;
    }

    /// <summary>
    /// T/Sファンクションブロック入出力不整合のチェックを行う
    /// </summary>
    /// <param name="logicForm">処理対象のカスタマイザブルロジックフォーム</param>
    /// <param name="nErrorNum">エラー数（参照渡し）</param>
    /// <param name="nWarningNum">警告数（参照渡し）</param>
    /// <param name="canvas">ファンクションブロックのキャンバスコントロール</param>
    /// <param name="symbol">T/Sファンクションブロックシンボルコントロール</param>
    public static void CheakSymbol_FBInputOutputCountError(CustomizableLogicForm logicForm, ref int nErrorNum, ref int nWarningNum, 
        CustomizableLogicCanvasControl canvas, CustomizableLogicSymbolControl symbol)
    {
      // The as cast is used without a null test, so the symbol must be a function-block control.
      // For each direction, every index below the count is looked up. One missing or
      // IsPossibleUndoDeleted terminal is enough for a single entry for that direction, however
      // many are missing.
      CustomizableLogicFunctionBlockControl fbSymbol = symbol as CustomizableLogicFunctionBlockControl;

      // ファンクションブロックが所有する入出力数とキャンバス上に保持している入出力端子数が一致するかどうかを判定する
      bool bTmp = false;
      for (int i = 0; i < fbSymbol.FunctionBlockInCount; i++)
      {
        // Example: FunctionBlockInCount 3 with the index-1 terminal absent gives one
        // input-mismatch entry; the loop keeps running, but the result does not change.
        var fbIOControl = fbSymbol.GetFunctionBlockInOutControl(CustomizableLogicConnectInfo.Types.In, i);
        if (fbIOControl == null || fbIOControl.IsPossibleUndoDeleted)
        {
          bTmp = true;
        }
      }
      if (bTmp)
      {
        //入出力端子数異常
        CustomizableLogicLogCreator logCreator = CustomizableLogicLogCreator._OutputText_FBInputMismatch();
        CountErrorWarning(logCreator.LogTypes, ref nErrorNum, ref nWarningNum);
        logicForm.LogWriter(new CustomizableLogicLog(logCreator.Message, logCreator.LogTypes, logCreator.LogLevel,
            logCreator.Code, canvas, symbol));
      }

      //出力チェック
      bTmp = false;
      // The flag is cleared before the output pass, so input problems do not carry over into the
      // output result.
      for (int i = 0; i < fbSymbol.FunctionBlockOutCount; i++)
      {
        var fbIOControl = fbSymbol.GetFunctionBlockInOutControl(CustomizableLogicConnectInfo.Types.Out, i);
        if (fbIOControl == null || fbIOControl.IsPossibleUndoDeleted)
        {
          bTmp = true;
        }
      }
      if (bTmp)
      {
        //入出力端子数異常
        CustomizableLogicLogCreator logCreator = CustomizableLogicLogCreator._OutputText_FBOutputMismatch();
        CountErrorWarning(logCreator.LogTypes, ref nErrorNum, ref nWarningNum);
        logicForm.LogWriter(new CustomizableLogicLog(logCreator.Message, logCreator.LogTypes, logCreator.LogLevel,
            logCreator.Code, canvas, symbol));
      }
    }

    /// <summary>
    /// T/SファンクションブロックのファンクションブロックNest制限チェックを行う
    /// </summary>
    /// <param name="logicForm">処理対象のカスタマイザブルロジックフォーム</param>
    /// <param name="nErrorNum">エラー数（参照渡し）</param>
    /// <param name="nWarningNum">警告数（参照渡し）</param>
    /// <param name="canvas">ファンクションブロックのキャンバスコントロール</param>
    /// <param name="symbolControl">T/Sファンクションブロックシンボルコントロール</param>
    /// <param name="nMaxFBNest">ファンクションブロックNest制限数</param>
    public static void CheakSymbol_MaxFBNestOver(CustomizableLogicForm logicForm, ref int nErrorNum, ref int nWarningNum,
        CustomizableLogicCanvasControl canvas, CustomizableLogicSymbolControl symbolControl, int nMaxFBNest)
    {
      // Unconditional. The message shows nMaxFBNest plus one; for example, 4 is shown as "5".
      CustomizableLogicLogCreator logCreator = CustomizableLogicLogCreator._OutputText_MaxFBNestOver((nMaxFBNest + 1).ToString());
      CountErrorWarning(logCreator.LogTypes, ref nErrorNum, ref nWarningNum);
      logicForm.LogWriter(new CustomizableLogicLog(logCreator.Message, logCreator.LogTypes, logCreator.LogLevel,
          logCreator.Code, canvas, symbolControl));
    }

    /// <summary>
    /// T/Sファンクションブロック数の制限チェックを行う
    /// </summary>
    /// <param name="logicForm">処理対象のカスタマイザブルロジックフォーム</param>
    /// <param name="nErrorNum">エラー数（参照渡し）</param>
    /// <param name="nWarningNum">警告数（参照渡し）</param>
    /// <param name="nFBCount">ファンクションブロック数</param>
    public static void CheakSymbol_MaxFBCountOver(CustomizableLogicForm logicForm, ref int nErrorNum, ref int nWarningNum, int nFBCount)
    {
      // Only a count strictly greater than the limit fails: with MaxNumFB 10, a count of 10 passes
      // and 11 logs a form-wide entry quoting 10.
      if (nFBCount > CustomizableLogicIni.CSTMINF.MaxNumFB)
      {
        CustomizableLogicLogCreator logCreator = CustomizableLogicLogCreator._OutputText_MaxFBCountOver(CustomizableLogicIni.CSTMINF.MaxNumFB.ToString());
        CountErrorWarning(logCreator.LogTypes, ref nErrorNum, ref nWarningNum);
        logicForm.LogWriter(new CustomizableLogicLog(logCreator.Message, logCreator.LogTypes, logCreator.LogLevel,
            logCreator.Code));
      }
    }

    /// <summary>
    /// T/Sファンクションブロックのファンクションブロック内ロジック未設定チェックを行う
    /// </summary>
    /// <param name="logicForm">処理対象のカスタマイザブルロジックフォーム</param>
    /// <param name="nErrorNum">エラー数（参照渡し）</param>
    /// <param name="nWarningNum">警告数（参照渡し）</param>
    /// <param name="canvas">ファンクションブロックのキャンバスコントロール</param>
    public static void CheakSymbol_FBLogicSymbolNotSet(CustomizableLogicForm logicForm, ref int nErrorNum, ref int nWarningNum, CustomizableLogicCanvasControl canvas)
    {
      // The entry is attached to the canvas only and named by its parent tab's LogOutputText.
      CustomizableLogicLogCreator logCreator = CustomizableLogicLogCreator._OutputText_FBLogicSymbolNotSet(canvas.ParentTabPage.LogOutputText);
      CountErrorWarning(logCreator.LogTypes, ref nErrorNum, ref nWarningNum);
      logicForm.LogWriter(new CustomizableLogicLog(logCreator.Message, logCreator.LogTypes, logCreator.LogLevel,
          logCreator.Code, canvas));
    }

    /// <summary>
    /// ステップシンボルコントロールのステップ必要数超過を判定する
    /// </summary>
    /// <param name="logicForm">処理対象のカスタマイザブルロジックフォーム</param>
    /// <param name="canvas">ステップ系シンボルコントローのキャンバスコントロール</param>
    /// <param name="symbol">ステップ系シンボルコントロール</param>
    public static void CheakSymbol_StepNoMaxOver(CustomizableLogicForm logicForm, CustomizableLogicCanvasControl canvas, CustomizableLogicSymbolControl symbol, int nMaxNumOfStep)
    {
      // Neither this check nor the used-step-number check below takes the counters, so their
      // entries are logged without raising nErrorNum or nWarningNum, whatever LogTypes says.
      CustomizableLogicLogCreator logCreator = CustomizableLogicLogCreator._OutputText_StepNoMaxOver(nMaxNumOfStep.ToString());
      logicForm.LogWriter(new CustomizableLogicLog(logCreator.Message, logCreator.LogTypes, logCreator.LogLevel,
                logCreator.Code, canvas, symbol));
    }

    /// <summary>
    /// ステップシンボルコントロールの指定済みのステップNoかどうかを判定する
    /// </summary>
    /// <param name="logicForm">処理対象のカスタマイザブルロジックフォーム</param>
    /// <param name="canvas">ステップ系シンボルコントローのキャンバスコントロール</param>
    /// <param name="symbol">ステップ系シンボルコントロール</param>
    public static void CheakSymbol_StepNoAlreadyUsed(CustomizableLogicForm logicForm, CustomizableLogicCanvasControl canvas, CustomizableLogicSymbolControl symbol)
    {
      // The symbol must be a step control, and its StepNoUserAssign value is quoted in the
      // message.
      int stepNo = (symbol as CustomizableLogicStepControl).StepNoUserAssign;
      CustomizableLogicLogCreator logCreator = CustomizableLogicLogCreator._OutputText_StepNoAlreadyUsed(stepNo.ToString());
      logicForm.LogWriter(new CustomizableLogicLog(logCreator.Message, logCreator.LogTypes, logCreator.LogLevel,
                logCreator.Code, canvas, symbol));
    }
  }
}
