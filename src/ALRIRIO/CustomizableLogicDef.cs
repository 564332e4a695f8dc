/*
 * Holds the shared constants and enum types for a logic and function-block editor: pixel sizes of
 * drawn symbols, count limits, sentinel values for unassigned items, file extensions and small
 * enums for types, flags and undo operations. The class has no behaviour. The int and string
 * values are consts, which are compiled into the code that uses them. The Size fields are static
 * readonly and are built once from those consts when the class is first used. Most "empty" or
 * "disabled" markers are -1 and most minimums are 1, so 0 is often neither a valid value nor a
 * marker. The compare-result and user-function extensions are both "csv", so the extension alone
 * cannot tell those files apart.
 */
namespace ALRIRIO
{
    using System.Drawing;

    public static class CustomizableLogicDef
    {
        #region 表示関係固有

        #region 拡大、縮小リセットの値

        public const int SCALE_DEFAULT = 100;
        public const int SCALE_RESET = 0;

        #endregion

        #region 入力/出力シンボルのサイズ

        /// <summary>
        /// The image and signal-name widths add up to the whole symbol width (40 + 60 = 100), and
        /// the image height of 20 equals INOUT_SYMBOL_HEIGHT.
        /// </summary>
        public const int INOUT_SYMBOL_IMAGE_WIDTH = 40;
        public const int INOUT_SYMBOL_IMAGE_HEIGHT = 20;
        public const int INOUT_SYMBOL_SIGNAL_NAME_WIDTH = 60;
        public const int INOUT_SYMBOL_SIGNAL_NAME_HEIGHT = 10;
        public const int INOUT_SYMBOL_WIDTH = 100;
        public const int INOUT_SYMBOL_HEIGHT = 20;
        public const int INOUT_SYMBOL_COMMENT_MAX_WIDTH = 400;
        /// <summary>
        /// System.Drawing.Size is a struct and cannot be const, so these sizes are static readonly
        /// fields built from the const values above.
        /// </summary>
        public static readonly System.Drawing.Size INOUT_SYMBOL_SIGNAL_NAME_SIZE = new System.Drawing.Size(
            INOUT_SYMBOL_SIGNAL_NAME_WIDTH,
            INOUT_SYMBOL_SIGNAL_NAME_HEIGHT
        );
        public static readonly System.Drawing.Size INOUT_SYMBOL_SIZE = new System.Drawing.Size(
            INOUT_SYMBOL_WIDTH,
            INOUT_SYMBOL_HEIGHT
        );

        #endregion

        #region ロジック演算シンボルのサイズ

        // ロジック演算シンボルシンボル
        public const int LOGIC_SYMBOL_IMAGE_WIDTH = 100;
        public const int LOGIC_SYMBOL_IMAGE_HEIGHT = 40;
        /// <summary>
        /// Set to half the image height (20).
        /// </summary>
        public const int LOGIC_SYMBOL_IMAGE_Y_CENTER = LOGIC_SYMBOL_IMAGE_HEIGHT / 2;

        // ロジック演算シンボルステップ番号領域。
        public const int LOGIC_SYMBOL_STEP_NO_WIDTH = 65;
        public const int LOGIC_SYMBOL_STEP_NO_HEIGHT = 20;
        public static readonly System.Drawing.Size LOGIC_SYMBOL_STEP_NO_SIZE = new System.Drawing.Size(
            LOGIC_SYMBOL_STEP_NO_WIDTH,
            LOGIC_SYMBOL_STEP_NO_HEIGHT
        );

        // ロジック演算シンボル。
        public const int LOGIC_SYMBOL_WIDTH = 100;
        /// <summary>
        /// The symbol height of 60 is the image height of 40 plus the step-number area height of
        /// 20.
        /// </summary>
        public const int LOGIC_SYMBOL_HEIGHT = 60;
        public const int LOGIC_SYMBOL_FUNC_NAME_AREA_HEIGHT = 30;
        public const int LOGIC_SYMBOL_MONITOR_AREA_HEIGHT = 40;
        public const int LOGIC_SYMBOL_MONITOR_CAPTION_AREA_WIDTH = 40;
        /// <summary>
        /// Derived from the image width: 100 - 40 = 60, so the caption and value areas together
        /// fill the symbol image width. Changing either width changes the value area.
        /// </summary>
        public const int LOGIC_SYMBOL_MONITOR_VALUE_AREA_WIDTH = 
            LOGIC_SYMBOL_IMAGE_WIDTH - LOGIC_SYMBOL_MONITOR_CAPTION_AREA_WIDTH;
        public static readonly System.Drawing.Size LOGIC_SYMBOL_SIZE = new System.Drawing.Size(
            LOGIC_SYMBOL_WIDTH,
            LOGIC_SYMBOL_HEIGHT
        );

        /// <summary>
        /// Replaces LOGIC_SYMBOL_HEIGHT in the monitoring size below, and the width stays
        /// LOGIC_SYMBOL_WIDTH, which gives 100 x 130.
        /// </summary>
        public const int LOGIC_SYMBOL_MONITORING_HEIGHT 
            = 130;
        public static readonly System.Drawing.Size LOGIC_SYMBOL_MONITORING_SIZE 
            = new System.Drawing.Size(LOGIC_SYMBOL_WIDTH, LOGIC_SYMBOL_MONITORING_HEIGHT);

        public const int LOGIC_SYMBOL_OUTPUT_VALUE_WIDTH = 35;
        /// <summary>
        /// The height of 20 is a literal here, not a named constant, so it will not follow
        /// LOGIC_SYMBOL_STEP_NO_HEIGHT or any other height if those change.
        /// </summary>
        public static readonly System.Drawing.Size LOGIC_SYMBOL_OUTPUT_VALUE_SIZE = new System.Drawing.Size(
            LOGIC_SYMBOL_OUTPUT_VALUE_WIDTH,
            20
        );
        public const int LOGIC_SYMBOL_CONNECTOR_MERGIN_V = 10;

        // ロジック演算シンボルの入出力数
        public const int LOGIC_SYMBOL_IN_MAX = 3;
        /// <summary>
        /// The default input count of 2 is below the maximum of 3, and a symbol has one output by
        /// default.
        /// </summary>
        public const int LOGIC_SYMBOL_IN_DEFAULT = 2;
        public const int LOGIC_SYMBOL_OUT_DEFAULT = 1;

        // 付録3の付録領域の機能割り付け領域の高さ
        public const int LOGIC_SYMBOL_HEIGHT_APPENDIX3 = 20;

        #endregion

        #region ファンクションブロックシンボルのサイズ

        // ファンクションブロックシンボルステップ番号の表示フレーム
        public const int FUNCTION_BLOCK_SYMBOL_STEP_NO_HEIGHT = 20;
        /// <summary>
        /// FUNCTION_BLOCK_SYMBOL_WIDTH is declared further down. This works because it is a const,
        /// fixed at compile time. If it were made static readonly, this initializer would run first
        /// in textual order and read 0.
        /// </summary>
        public static readonly System.Drawing.Size FUNCTION_BLOCK_SYMBOL_STEP_NO_SIZE = new System.Drawing.Size(
            FUNCTION_BLOCK_SYMBOL_WIDTH,
            FUNCTION_BLOCK_SYMBOL_STEP_NO_HEIGHT
        );

        // ファンクションブロックシンボル。
        public const int FUNCTION_BLOCK_SYMBOL_WIDTH = 120;
        public const int FUNCTION_BLOCK_SYMBOL_LINE_WIDTH = 3;
        public const int FUNCTION_BLOCK_SYMBOL_LINE_MERGIN = 1;
        public const int FUNCTION_BLOCK_SYMBOL_BOX_RIGHT 
            = 112;
        public const int FUNCTION_BLOCK_SYMBOL_BOX_WIDTH
            = 101;
        public const int FUNCTION_BLOCK_SYMBOL_OUTPUT_VALUE_WIDTH = 30;
        public const int FUNCTION_BLOCK_SYMBOL_OUTPUT_VALUE_HEIGHT = 10;
        /// <summary>
        /// 112 - 30 - 3 = 79, so the output value area ends 3 pixels left of the box's right edge
        /// at 112.
        /// </summary>
        public const int FUNCTION_BLOCK_SYMBOL_OUTPUT_VALUE_LEFT
            = FUNCTION_BLOCK_SYMBOL_BOX_RIGHT - FUNCTION_BLOCK_SYMBOL_OUTPUT_VALUE_WIDTH - 3;
        public const int FUNCTION_BLOCK_SYMBOL_NAME_WIDTH 
            = 50;
        public const int FUNCTION_BLOCK_SYMBOL_CONNECTOR_MERGIN_V = 10;
        public const int FUNCTION_BLOCK_SYMBOL_CONNECTOR_MERGIN_H = 8;
        public const int FUNCTION_BLOCK_SYMBOL_CONNECTOR_INTERVAL_V = 20;
        public const int FUNCTION_BLOCK_SYMBOL_CAPTION_MERGIN_H = 20;
        public const int FUNCTION_BLOCK_SYMBOL_CAPTION_MERGIN_V = 8;
        /// <summary>
        /// 20 + 8 = 28, which places the caption 8 pixels below the step-number frame.
        /// </summary>
        public const int FUNCTION_BLOCK_SYMBOL_CAPTION_TOP = FUNCTION_BLOCK_SYMBOL_STEP_NO_HEIGHT + 8;

        // ファンクションブロック入力数
        // 「入力項目なし」を許可するのでINとOUTの最小値を分ける
        public const int FUNCTION_BLOCK_IN_MIN = 0;
        public const int FUNCTION_BLOCK_IN_DEFAULT = 2;

        // ファンクションブロック出力数
        // 「出力項目なし」を許可するのでINとOUTの最小値を分ける
        public const int FUNCTION_BLOCK_OUT_MIN = 0;
        /// <summary>
        /// This is 1, unlike the input and output count minimums above, which allow 0.
        /// </summary>
        public const int FUNCTION_BLOCK_IN_OUT_NO_MIN = 1;
        public const int FUNCTION_BLOCK_OUT_DEFAULT = 1;

        public const int FUNCTION_BLOCK_SYMBOL_DRAWN_CONNECT_MIN = 2;

        #endregion

        #region 分岐シンボル

        public const int BRANCH_SYMBOL_WIDTH = 40;
        public const int BRANCH_SYMBOL_HEIGHT = 20;
        public static readonly System.Drawing.Size BRANCH_SYMBOL_SIZE = new System.Drawing.Size(
            BRANCH_SYMBOL_WIDTH,
            BRANCH_SYMBOL_HEIGHT
        );

        #endregion

        #region 結線シンボルのサイズ

        /// <summary>
        /// The connector is a 10 by 10 square.
        /// </summary>
        public const int LINE_CONNECTOR_WIDTH = 10;
        public const int LINE_CONNECTOR_HEIGHT = 10;
        public static readonly System.Drawing.Size LINE_CONNECTOR_SIZE = new System.Drawing.Size(
            LINE_CONNECTOR_WIDTH,
            LINE_CONNECTOR_HEIGHT
        );

        #endregion

        #region ツールボックスのアイテムのサイズ

        /// <summary>
        /// Each toolbox item is 70 wide and 40 high, and the two name margins below are measured
        /// inside that area.
        /// </summary>
        public const int TOOLBOX_ITEM_WIDTH = 70;
        public const int TOOLBOX_ITEM_HEIGHT = 40;
        public static readonly System.Drawing.Size TOOLBOX_ITEM_SIZE = new System.Drawing.Size(
            TOOLBOX_ITEM_WIDTH,
            TOOLBOX_ITEM_HEIGHT
        );
        public const int TOOLBOX_FUNCTION_BLOCK_NAME_MERGIN_V = 3;
        public const int TOOLBOX_FUNCTION_BLOCK_NAME_MERGIN_H = 7;

        #endregion

        // ロジック演算プロジェクトの入出力番号
        public const int PROGRAM_INOUT_NO_MIN = 1;

        #endregion

        #region ロジックレイヤーパラメータ

        // String.Formatの{0}
        public const string PROJECT_NAME_DEFAULT_FORMAT = "CstmLogicPrj{0}";

        /// <summary>
        /// Together with PROJECT_LOGIC_VERSION_LOW, this gives a span from 0 to 9999, which is
        /// 10000 values.
        /// </summary>
        public const int PROJECT_LOGIC_VERSION_HIGH = 9999;
        public const int PROJECT_LOGIC_VERSION_LOW = 0;

        // 任意論理モジュール　ロジック演算プロジェクト管理テーブルの ID
        public const long ID_DISABLE = -1;

        // 任意論理モジュール　ロジック演算プロジェクト管理テーブルの Index
        public const int INDEX_DISABLE = -1;

        #endregion

        // ステップ番号がまだ割り付けられていない時は、-1をセットしておく。
        public const int STEP_NO_EMPTY = -1;
        /// <summary>
        /// Valid step numbers start at 1, so 0 is neither a valid step nor the empty marker -1.
        /// </summary>
        public const int STEP_NO_MIN = 1;

        // 「-1」は優先順位が未割り当ての意味。
        public const int PRIORITY_EMPTY = -1;

        #region ファンクションブロック固有

        /// <summary>
        /// Nine characters. A name can be tested with String.IndexOfAny: for example,
        /// "A/B".IndexOfAny(FUNCTION_BLOCK_NAME_INVALID_CHARS) returns 1, and a name with none of
        /// them returns -1.
        /// </summary>
        public static readonly char[] FUNCTION_BLOCK_NAME_INVALID_CHARS =
        {
            '\\',   // バックスラッシュ
            '/',    // スラッシュ
            ':',    // コロン
            '?',    // クエスチョン
            '"',    // ダブルクォート
            '<',    // 小なり
            '>',    // 大なり
            '|',    // 縦棒
            '*'     // アスタリスク
        };

        /// <summary>
        /// With ushort as the base type, Unknown is 0 and is therefore the default value.
        /// </summary>
        public enum TabPages : ushort
        {
            Unknown = 0,
            Program = 1,
            FunctionBlock = 2
        }

        // 保存状態、割り付けられてる機能呼出No.
        public enum LayoutFlags : ushort
        {
            /// <summary>
            /// Each value is a single bit, so the flags combine with bitwise OR, for example Saved
            /// | Assigned = 3. The enum has no Flags attribute, so ToString prints such a
            /// combination as "3".
            /// </summary>
            Saved = 0x1,
            Assigned = 0x2,
            Execute = 0x4
        }

        public enum FbTypes : ushort
        {
            /// <summary>
            /// Values 1 to 4 are sequential, and only 4, 8, 16 and 32 are single bits. A mask test
            /// like (x &amp; MasterFbTemplate) != 0 is therefore also true for MasterFbCopy, since
            /// 3 = 1 | 2.
            /// </summary>
            Unknown = 0,
            MasterFbTemplate = 1,
            MasterFbReference = 2,
            MasterFbCopy = 3,
            LocalFbInstance = 4,
            LocalFbCopy = 8,
            MasterFb = 16,
            MasterFbPaste = 32
        }

        /// <summary>
        /// 0 means no output is selected, and real selections start at 1.
        /// </summary>
        public const int OUTPUT_SELECTION_EMPTY = 0;
        public const int OUTPUT_SELECTION_MIN = 1;

        // 予約ステップ数
        public const int RESERVED_STEP_COUNT_EMPTY = 0;

        #endregion

        // 機能コード、機能パラメータ
        // 入力２の値
        public const double FUNCTION_CODE_INPUT_2 = 100;

        // 端子番号選択
        public const short FUNCTION_CODE_LINK_CODE = 0x1774;
        public const short FUNCTION_CODE_LINK_PRM1 = 2000;
        public const short FUNCTION_CODE_LINK_PRM2 = 3000;

        #region VGL化に伴い、wrapからコピーしてきた定数。

        // 信号名・コメントの種類
        public enum InOutTypes : sbyte
        {
            /// <summary>
            /// Members take implicit values from 0, so In is also the default. Inserting a member
            /// in the middle renumbers every member after it.
            /// </summary>
            In,
            Out,
            LinkProgramIn,
            LinkProgramOut,
            LinkFbIn,
            LinkFbOut
        }

        // 分岐シンボルの種類
        public enum BranchTypes : sbyte
        {
            /// <summary>
            /// UR, DR and UDR are 0, 1 and 2, and UR is the default.
            /// </summary>
            UR,
            DR,
            UDR
        }

        // コネクタ画像の種類
        public enum ConnectorImages : sbyte
        {
            /// <summary>
            /// Normal is 0 and is the default image kind.
            /// </summary>
            Normal,
            MonitorSelect,
            TraceSelect,
            Monitoring
        }

        // プロテクト設定機能関連パラメータ文字列長（単位：byte）
        public const int LOCK_PASSWORD_LENGTH_MIN = 4;
        /// <summary>
        /// The allowed length runs from 4 to 12.
        /// </summary>
        public const int LOCK_PASSWORD_LENGTH_MAX = 12;

        // 信号タイプ
        public const string SIGNAL_TYPE_DIGITAL = "D";
        public const string SIGNAL_TYPE_ANALOG = "A";
        public const string SIGNAL_TYPE_DIGITAL_ANALOG = "DA";

        public enum SignalTypes : sbyte
        {
            None,
            Digital,
            Analog,
            DigitalAnalog,
            /// <summary>
            /// Invalid is set explicitly to -1, which the sbyte base type allows. None stays 0, so
            /// default(SignalTypes) is None.
            /// </summary>
            Invalid = -1
        }

        // ロックするデータの種類
        public enum LockTargetTypes : sbyte
        {
            Project,
            LocalFb,
            MasterFb
        }

        // ファイル種別
        public enum FileTypes : sbyte
        {
            /// <summary>
            /// The other members continue from Unknown with the implicit values 1 to 4.
            /// </summary>
            Unknown = 0,
            EncriptedProject,
            NotEncriptedProject,
            EncriptedFb,
            NotEncriptedFb
        }

        // 他機種不同スタンドアロン比較先選択肢
        public enum CompareTargets : sbyte
        {
            /// <summary>
            /// Inverter is 0 and is the default choice.
            /// </summary>
            Inverter,
            File,
            Keypad
        }

        // 言語フラグ
        public enum Languages : sbyte
        {
            /// <summary>
            /// ja_jp is 0 and en is 1, so ja_jp is the default language.
            /// </summary>
            ja_jp,
            en
        }

        // プロジェクトファイル拡張子
        public const string PROJECT_FILE_EXT = "cmx";
        /// <summary>
        /// Each extension here is stored without a leading dot. The upper-case form sits beside the
        /// lower-case one.
        /// </summary>
        public const string PROJECT_FILE_EXT_L = "CMX";

        // ファンクションブロックファイル拡張子
        public const string FUNCTION_BLOCK_FILE_EXT = "xml";

        // 他機種不同スタンドアロン比較結果ファイル拡張子
        public const string COMPARE_RESULT_FILE_EXT = "csv";

        // ユーザファンクションファイル拡張子
        public const string USER_FUNCTION_FILE_EXT = "csv";

        //------- ここから、プロテクト仕様による追加 -------

        // 暗号化プロジェクトファイル拡張子
        public const string ENCRIPTED_PROJECT_FILE_EXT = "cml";
        /// <summary>
        /// This is the upper-case form of the encrypted project extension, matching the pair used
        /// for the plain project extension.
        /// </summary>
        public const string ENCRIPTED_PROJECT_FILE_EXT_L = "CML";

        // 暗号化ファンクションブロックファイル拡張子
        public const string ENCRIPTED_FUNCTION_BLOCK_FILE_EXT = "dtl";

        // ファンクションブロック書き出しファイル拡張子
        public const string FB_EXPORT_FILE_EXT = "exfbl";

        #endregion

        #region ツールボックス・Undo用の列挙型

        public enum ToolBoxTypes : sbyte
        {
            /// <summary>
            /// StepFunction is 0 and is the default toolbox type.
            /// </summary>
            StepFunction,
            FunctionBlock
        }

        // Undo記録用
        public enum UndoOperations : sbyte
        {
            /// <summary>
            /// Nothing is 0, so a default UndoOperations value records no operation.
            /// </summary>
            Nothing,
            Move,
            Add,
            Delete
        }

        #endregion
    }
}
