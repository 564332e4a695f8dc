/*
 * Decodes a 16-bit data-format word into three one-bit digital flags, three two-bit IoType fields
 * and a step-output flag. The constructor decodes the word once through SetValue. After that the
 * properties read and change only the decoded fields, and nothing here encodes them back into a
 * word. get_DigitalInput and the InputType indexer give the two inputs by position 0 or 1.
 */
namespace MileLia.XLoader.DM_x {

	/// <summary>
	/// Format95Data のヘッダの概要の説明です。
	/// </summary>
	public class Format95Data {
		/// <summary>DataFormat ビット格納Enum</summary>
		public enum IoType {
			// 7セグ表示と同じになるように作成しておりますので、
			// 並び順を変える場合、設定情報作成パッケージの対応が必要です。
			None, Digital, Analog
		}

		private bool digitalInput1;
		private bool digitalInput2;
		private bool digitalOutput;
		private IoType inputType1;
		private IoType inputType2;
		private IoType outputType;
		private bool stepEnabled;

		/// <summary>
		/// 16ビット符号無し整数から値を格納する
		/// </summary>
		public Format95Data(ushort wValue) {
			this.SetValue(wValue);
		}

		/// <summary>
		/// True:通常通り False:NCチェック有
		/// </summary>
		public bool DigitalInput1 {
			get { return this.digitalInput1; }
			set { this.digitalInput1 = value; }
		}
		/// <summary>
		/// True:通常通り False:NCチェック有
		/// </summary>
		public bool DigitalInput2 {
			get { return this.digitalInput2; }
			set { this.digitalInput2 = value; }
		}
		/// <summary>
		/// True:通常通り False:NCチェック有
		/// </summary>
		public bool DigitalOutput {
			get { return this.digitalOutput; }
			set { this.digitalOutput = value; }
		}
		/// <summary>
		/// DataFormat 第1位置
		/// </summary>
		public IoType InputType1 {
			get { return this.inputType1; }
			set { this.inputType1 = value; }
		}
		/// <summary>
		/// DataFormat 第2位置
		/// </summary>
		public IoType InputType2 {
			get { return this.inputType2; }
			set { this.inputType2 = value; }
		}
		/// <summary>
		/// DataFormat 第3位置
		/// </summary>
		public IoType OutputType {
			get { return this.outputType; }
			set { this.outputType = value; }
		}
		/// <summary>
		/// True:音声ステップ出力有 False:音声ステップ出力無
		/// </summary>
		public bool StepEnabled {
			get { return this.stepEnabled; }
			set { this.stepEnabled = value; }
		}

		/// <summary>
		/// InputPone での指定位置のビット値を取得する
		/// </summary>
		public bool get_DigitalInput(int nIndex) {
			// Positions other than 0 and 1 fall through and return false.
			bool bBit = false;

			switch(nIndex){
				case 0:
					bBit = digitalInput1;
					break;
				case 1:
					bBit = digitalInput2;
					break;
			};
			return bBit;

		}

		/// <summary>
		/// InputPone での指定位置の IO タイプを取得する
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("InputType")]
		public IoType this[int nIndex] {
			get {
				// Only the two inputs can be indexed. OutputType cannot be reached here, and any
				// other index gives IoType.None.
				IoType type = IoType.None;

				switch(nIndex){
					case 0:
						type = InputType1;
						break;
					case 1:
						type = InputType2;
						break;
				};

				return type;
			}
		}

		/// <summary>
		/// 16ビット符号無し整数から値を格納する
		/// </summary>
		/// <param name="wValue"></param>
		private void SetValue(ushort wValue) {
			// Layout: bit 0 DigitalInput1, bit 1 DigitalInput2, bit 2 DigitalOutput, bits 3-4
			// InputType1, bits 7-8 InputType2, bits 11-12 OutputType and bit 15 StepEnabled. Bits
			// 5-6, 9-10 and 13-14 are ignored. Example: 0x800D gives DigitalInput1 true,
			// DigitalInput2 false, DigitalOutput true, InputType1 Digital, the other two types
			// None and StepEnabled true.
			byte byte0, byte1, byte2;

			byte0 = (byte)(wValue & 0x01);
			this.digitalInput1 = byte0 != 0;

			// Casting to byte before masking keeps the low 8 bits, which still hold the wanted
			// bit.
			byte1 = (byte)((byte)(wValue >> 1) & 0x01);
			this.digitalInput2 = byte1 != 0;

			byte2 = (byte)((byte)(wValue >> 2) & 0x01);
			this.digitalOutput = byte2 != 0;


			// The cast relies on None=0, Digital=1 and Analog=2. A field value of 3 yields an
			// IoType with no named member.
			this.inputType1 = (IoType)((wValue >> 3) & 0x03);
			this.inputType2 = (IoType)((wValue >> 7) & 0x03);
			this.outputType = (IoType)((wValue >> 11) & 0x03);
			
			
			byte byte3 = (byte)((byte)(wValue >> 15) & 0x01);
			this.stepEnabled = byte3 != 0;
		}
	}
}
